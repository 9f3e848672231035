/*
 * Lets the user edit codec settings on private clones and writes them back to the caller's codecs
 * only when OK is pressed. The constructor clones each passed codec into m_detectableCodecs, keyed
 * by its Name. The codec combo box text picks which clone the quality button edits and whether
 * that button is enabled. OK copies each clone back onto its original, while Cancel leaves the
 * originals untouched and the clones are dropped.
 */
using System.Windows.Forms;

namespace MusicExtractor
{
    public partial class fUEditOptionDialog : Form
    {
        #region プライベートメンバ変数
        /// <summary>
        /// The caller's dictionary, kept by reference so OK can write back into its codec objects.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, cUCodec>
                                m_originalCodecs;               // 元のコーデックのリスト
        /// <summary>
        /// Working clones keyed by codec Name; every edit made in the dialog lands here.
        /// </summary>
        private System.Collections.Generic.Dictionary<string, cUCodec>
                                m_detectableCodecs                       // 編集中のコーデック
                                    = new System.Collections.Generic.Dictionary<string, cUCodec>();

        /// <summary>
        /// When true, codec selection changes do not update the quality button's enabled state.
        /// </summary>
        private bool m_supress;

        #endregion

        #region コンストラクタ
        /* ============================================================================= */
        // コンストラクタ
        /* ============================================================================= */
        public fUEditOptionDialog(System.Collections.Generic.Dictionary<string, cUCodec> detectableCodecs)
        {
            InitializeComponent();
            m_originalCodecs = detectableCodecs;
            foreach (cUCodec codec in m_originalCodecs.Values)
            {
                // Dictionary.Add throws on a duplicate key, so codec names must be unique.
                m_detectableCodecs.Add(codec.Name, codec.Clone());
            }
        }

        #endregion
        #region パブリック メソッド
        /* ============================================================================= */
        // コーデックリスト変更時実行
        /* ============================================================================= */
        public void ExecuteCodecComboBox()
        {
            // The combo box text must equal a clone's Name, or the indexer throws.
            cUCodec codec = m_detectableCodecs[ctlCodecComboBox.Text];
            ctlCodecQualityButton.Enabled = cUSoundGraph.HaveCompresserInfo(codec);

        }
        /* ============================================================================= */
        // OKボタンを押したとき実行 
        /* ============================================================================= */
        private void ExecuteApplyCodec()
        {
            cUCodec codec;
            foreach (cUCodec originalCodec in m_originalCodecs.Values)
            {
                // Looks up by Name rather than by the original dictionary's key, matching how the
                // constructor keyed the clones.
                codec = m_detectableCodecs[originalCodec.Name];
                originalCodec.Copy(codec);
            }
        }
        /* ============================================================================= */
        // キャンセルボタンを押したとき実行
        /* ============================================================================= */
        private void ExecuteCancelCodec()
        {
        }
        /// <summary>
        ///  アイテム選択変更時実行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ctlCodecComboBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (!m_supress)
            {
                ExecuteCodecComboBox();
            }
        }
        private void ctlCodecQualityButton_Click(
            object sender,
            System.EventArgs e)
        {
            // The compressor dialog's result replaces only the clone's quality; the original
            // changes only if OK is pressed.
            cUCodec codec = m_detectableCodecs[ctlCodecComboBox.Text];
            codec.CodecQuality = cUSoundGraph.OpenCompresserInfo(
                codec, this.Handle);
        }


        #endregion
        private void ctlOKButton_Click(object sender, System.EventArgs e)
        {
            ExecuteApplyCodec();
        }

        private void ctlCancelButton_Click(object sender, System.EventArgs e)
        {
            ExecuteCancelCodec();
        }
    }
}
