/*
 * Builds a checkable, reorderable list of song titles for a chosen date and hands the checked ones
 * to an editor window. In normal mode the titles come from an external script in a folder beside
 * the program. In developer mode they come from a downloaded comma-separated listing or from a
 * saved HTML page, depending on the date. Every source fills the parallel lists m_titles and
 * m_checked and then asks for a list-box refresh; button and check-box handlers likewise change
 * those lists first and redraw the controls from them afterwards. ExecuteTergetEditorWindow sets
 * the target editor and the date and runs a first extraction, and without a target the OK button
 * applies nothing. Closing only hides the window, so its state survives between uses.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Net;

namespace MusicExtractor
{
    public partial class fUTitleExtractorWindow : Form
    {
        #region 定数宣言

        /// <summary>
        /// Folder name under Application.StartupPath where the extraction scripts (.vbs or .exe)
        /// are looked up, both for filling the combo box and for resolving the selected script.
        /// </summary>
        private const string k_scriptFolder = "TitleExtractor";
        /// <summary>
        /// Passed to Process.WaitForExit, which counts milliseconds; a script still running after
        /// this wait is killed and a message is shown.
        /// </summary>
        private const int k_scriptTimeout = 10000;//10秒

        #endregion

        #region メンバー変数

        /// <summary>
        /// Refresh helper: the constructor registers the three Update* methods with it, and later
        /// steps pass the same delegates to AddUpdateInfo before its UpdateView is called.
        /// </summary>
        private LFormUpdater m_updater;

        /// <summary>
        /// Script base names without extension, shown in the combo box; empty in developer mode.
        /// </summary>
        private List<string> m_scripts;
        /// <summary>
        /// m_titles and m_checked are parallel lists: every add, remove and swap touches both at
        /// the same index, and the list box is rebuilt from them, so list-box index i always refers
        /// to entry i here.
        /// </summary>
        private List<string> m_titles;
        //取得元のテキストがない場合があるので、メニューによるチェックを入れておく
        private List<bool> m_checked;	

        /// <summary>
        /// Supplied by the caller; here it is only used to check that m_terget is still one of its
        /// entries before titles are applied.
        /// </summary>
        private List<fUEditorWindow> m_editors;		//比較用に使用
        /// <summary>
        /// Editor that receives the checked titles; null until ExecuteTergetEditorWindow is called.
        /// </summary>
        private fUEditorWindow m_terget;
        /// <summary>
        /// When true, titles come from the web listing or the local HTML page instead of scripts,
        /// and the script controls are hidden.
        /// </summary>
        private bool m_developerMode;

        #endregion



        #region Winフォーム作成関数

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public fUTitleExtractorWindow(List<fUEditorWindow> editors, bool developerMode)
        {
            InitializeComponent();

            // The three refresh methods registered here read only the member lists and
            // m_developerMode, so they can be rerun at any time to redraw the controls from the
            // current state.
            m_updater = new LFormUpdater();
            m_updater.OrderUpdateInfo(new UpdateViewInfo(this.UpdateScriptControls));
            m_updater.OrderUpdateInfo(new UpdateViewInfo(this.UpdateScriptCombobox));
            m_updater.OrderUpdateInfo(new UpdateViewInfo(this.UpdateTitleCheckedListBox));

            m_titles = new List<string>();
            m_checked = new List<bool>();
            m_scripts = new List<string>();

            m_editors = editors;
            m_developerMode = developerMode;

            // Takes the designer size as the smallest size the user can shrink the window to, so
            // the anchored controls never get less room than in the designer layout.
            MinimumSize = Size;

            // Script names are gathered before the first UpdateView, so the combo box is filled
            // and its first entry selected before any button can run a script.
            ExecuteCreateScriptNames();
            UpdateView();
        }

        #endregion



        #region フォームイベント
        /// <summary>
        /// 終了のタイミング
        /// </summary>
        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            base.OnClosing(e);
            this.Hide();

            // Cancelling the close and hiding instead keeps the form object, its title lists and
            // its target editor alive, so the owner can show the same instance again; the close
            // box therefore never disposes the window.
            e.Cancel = true;
        }

        /// <summary>
        /// チェックボックスの操作
        /// </summary>
        private void ctlTitleCheckedListBox_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // SetItemChecked in UpdateTitleCheckedListBox also raises ItemCheck, and the Supress
            // flag decides whether such an event is written to m_checked. e.NewValue is used
            // because the box's own checked state has not changed yet while ItemCheck runs.
            if (!m_updater.Supress)
            {
                ExecuteApplyCheck(e.Index, e.NewValue == CheckState.Checked);
                m_updater.UpdateView();
            }
        }

        /// <summary>
        /// 取得実行ボタン押下時の処理
        /// </summary>
        private void ctlExtractButton_Click(object sender, EventArgs e)
        {
            // This handler and the ones below change the member lists first and only then call
            // m_updater.UpdateView, so the controls are always redrawn from the lists.
            ExecuteScriptForTitle();
            m_updater.UpdateView();
        }

        /// <summary>
        /// ブラウザを開くボタン押下時の処理
        /// </summary>
        private void ctlShowBrowserButton_Click(object sender, EventArgs e)
        {
            ExecuteScriptForBrowser();
            m_updater.UpdateView();
        }

        /// <summary>
        /// 上へボタン押下時の処理
        /// </summary>
        private void ctlUpButton_Click(object sender, EventArgs e)
        {
            ExecuteUpDown(true);
            m_updater.UpdateView();
        }

        /// <summary>
        /// 下へボタン押下時の処理
        /// </summary>
        private void ctlDownButton_Click(object sender, EventArgs e)
        {
            ExecuteUpDown(false);
            m_updater.UpdateView();
        }

        /// <summary>
        /// OKボタン押下時の処理
        /// </summary>
        private void ctlOKButton_Click(object sender, EventArgs e)
        {
            ExecuteApplyTitle();
            m_updater.UpdateView();
        }

        #endregion



        #region public関数

        /// <summary>
        /// phase1.基準エディタの変更に伴う処理
        /// </summary>
        public void ExecuteTergetEditorWindow(fUEditorWindow terget)
        {
            // Overwritten on every call; ExecuteApplyTitle later requires this editor to still be
            // in m_editors.
            m_terget = terget;

            // If the editor's file does not exist, neither the date nor the titles change, but the
            // target is still stored above.
            if (File.Exists(m_terget.FilePath()))
            {
                // The file's creation time is the default date; a date in the file name can
                // override it below.
                ctlDateTimePicker.Value = File.GetCreationTime(m_terget.FilePath());

                //ファイル名が日付の場合一致させとく
                string fname = Path.GetFileNameWithoutExtension(m_terget.FilePath());
                // Names of eight characters or fewer keep the creation time, because the name must
                // be strictly longer than eight.
                if (fname.Length > 8)
                {
                    // The last eight characters are read as four year digits, two month digits and
                    // two day digits joined with slashes; for a name like show12345678 this gives
                    // 1234/56/78, which fails to parse.
                    string scheck = fname.Substring(fname.Length - 8);

                    //日付がとれそうか
                    string check = scheck.Substring(0, 4) + "/" + scheck.Substring(4, 2) + "/" + scheck.Substring(6, 2);
                    DateTime datecheck;
                    if (DateTime.TryParse(check, out datecheck))
                    {
                        ctlDateTimePicker.Value = datecheck;
                    }
                    else
                    {
                        //年がとれそうか=2月29日とか
                        DateTime nowdate = File.GetCreationTime(m_terget.FilePath());
                        // The fallback keeps the month and day digits from the name but takes the
                        // year from the creation time, which helps when that day only exists in
                        // some years; in the show12345678 example it also fails, and the creation
                        // time stays.
                        check = nowdate.Year.ToString() + "/" + scheck.Substring(4, 2) + "/" + scheck.Substring(6, 2);
                        DateTime datecheck2;
                        if (DateTime.TryParse(check, out datecheck2))
                        {
                            ctlDateTimePicker.Value = datecheck2;
                        }
                    }
                }

                //さくっと取得してみる
                ExecuteScriptForTitle();
            }
        }

        /// <summary>
        /// phase2.外部からの番組表選択通知
        /// </summary>
        public void ExecuteSelectTitleExtracor(int pos)
        {
            // pos counts checked entries only: with check states true, false, true and pos 1,
            // index 2 is selected, while a pos at or beyond the number of checked items leaves the
            // selection unchanged.
            int checkcount = 0;

            for (int ix = 0; ix < ctlTitleCheckedListBox.Items.Count; ix++)
            {
                if (ctlTitleCheckedListBox.GetItemChecked(ix))
                {
                    if (checkcount == pos)
                    {
                        ctlTitleCheckedListBox.SelectedIndex = ix;
                        break;
                    }
                    checkcount++;
                }
            }
        }

        #endregion



        #region private関数
        /// <summary>
        /// web上にあるテキスト情報から番組表を作る
        /// </summary>
        private void ExecuteReadTitleFromWeb()
        {
            //現状プログラムが需要の多い月曜日からしか更新されないようになってるので、
            //平成27年3月のデータは月曜日到達まで酷い内容になる（平成27年4月1日までのデータは取れない
            //そのため暫定で月曜日からのプログラムから取得するようにしておきます
            DateTime checkday = ctlDateTimePicker.Value;
            // Dates before a fixed cutoff are read from the downloaded comma-separated listing;
            // later dates are read from a saved HTML page in a local folder.
            if (checkday < new DateTime(2015, 3, 30))
            {
                // GetContents returns an empty string on any download failure, so a failed
                // download is reported with the same missing-header message as a wrong page.
                string check = GetContents(GetTargetURL());
                if (!check.Contains("No.,Song,Artist"))
                {
                    MessageBox.Show(MusicExtractor.Properties.Resources.fUTitleExtractorWindow_notFindProgram, MusicExtractor.Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                string[] arr = check.Split('\n');
                if (arr.Length > 1)
                {
                    m_titles.Clear();
                    m_checked.Clear();

                    for (int ix = 1; ix < arr.Length; ix++)
                    {
                        //改行文字は除去する
                        string buff = arr[ix];
                        // Trailing carriage returns are trimmed because the text was split on line
                        // feeds only.
                        buff = buff.TrimStart(' ');
                        buff = buff.TrimEnd(' ', '\r');

                        // Lines without a comma are skipped, which also drops blank lines.
                        if (buff.Contains(","))
                        {
                            //ゴミ取り
                            buff = buff.Replace(",", "\t");
                            // Commas become tabs before the width conversion. StrConv with Narrow
                            // then turns full-width characters into half-width ones, and the
                            // characters that are reserved in file names are swapped for
                            // full-width look-alikes.
                            buff = Microsoft.VisualBasic.Strings.StrConv(buff, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                            buff = buff.Replace("<br>", "");
                            buff = buff.Replace("\\", "￥");
                            buff = buff.Replace("/", "／");
                            buff = buff.Replace(":", "：");
                            buff = buff.Replace(";", "；");
                            buff = buff.Replace("*", "＊");
                            buff = buff.Replace("?", "？");
                            buff = buff.Replace("\"", "'");
                            buff = buff.Replace("<", "＜");
                            buff = buff.Replace(">", "＞");
                            buff = buff.Replace("|", "｜");
                            buff = buff.Replace(".", "．");
                            // Round brackets inside the fields become square ones, so the pair
                            // added around the artist below is the only round pair in the result.
                            buff = buff.Replace("(", "[");
                            buff = buff.Replace(")", "]");

                            string[] divide = buff.Split('\t');

                            //データ項目数
                            //データなしもありうるので、[2]まで入っているかで判断する
                            if (divide.Length > 2)
                            {
                                //div[0]に曲ナンバーがあるがいらないので捨てとく
                                // 基本形 div[1]-曲名　div[2]-アーティスト名
                                buff = ReplaceInvalidCharacter(divide[1] + "(" + divide[2] + ")");
                                // Numeric references such as &#65； survive the replacements above
                                // with a full-width semicolon, and ReplaceUnicodeFromJIS turns
                                // them into characters.
                                buff = ReplaceUnicodeFromJIS(buff);
                                m_titles.Add(buff);
                                m_checked.Add(true);
                            }
                        }
                    }
                }
            }
            else
            {
                // Uses the folder path from cUPathUtility and the first file with the exact
                // extension .html that Directory.GetFiles returns; the comparison is
                // case-sensitive, so a name ending in .HTML is not picked.
                string path = cUPathUtility.MusiclinePath();
                if (!Directory.Exists(path))
                {
                    MessageBox.Show(MusicExtractor.Properties.Resources.fUTitleExtractorWindow_notFindProgram, MusicExtractor.Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //htmlファイルを探す
                string targetpath = string.Empty;
                string[] targets = Directory.GetFiles(path);
                foreach (string name in targets)
                {
                    if (Path.GetExtension(name) == ".html")
                    {
                        targetpath = name;
                        break;
                    }
                }
                if (targetpath == string.Empty)
                {
                    MessageBox.Show(MusicExtractor.Properties.Resources.fUTitleExtractorWindow_notFindProgram, MusicExtractor.Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                m_titles.Clear();
                m_checked.Clear();

                //invalid文字だらけなのでちゃんとしたメソッドを使って、httpもどきを除去する
                string text = string.Empty;
                using (StreamReader sr = new StreamReader(targetpath))
                {
                    text = sr.ReadToEnd();
                }
                //<>の間の文字を除去する
                int sIndex = 0, eIndex = 0;
                // Each pass finds the first remaining tag and removes every copy of that exact
                // text with Replace. sIndex is not advanced, because the removal shifts the rest
                // of the text left, and an unmatched < ends the loop.
                while (true)
                {
                    sIndex = text.IndexOf("<", sIndex);
                    if (sIndex < 0)
                    {
                        break;
                    }
                    eIndex = text.IndexOf(">", sIndex);
                    if (eIndex <= 0)
                    {
                        break;
                    }
                    string delete = text.Substring(sIndex, eIndex - sIndex + 1);
                    text = text.Replace(delete, "");
                }
                // Line breaks and ASCII spaces are removed so that the markers and day texts can
                // be matched as continuous strings.
                text = text.Replace("\r", "");
                text = text.Replace("\n", "");
                text = text.Replace(" ", "");

                //歌い出し
                sIndex = text.IndexOf("この放送をシェア");
                // The useful part runs from the first share marker to the last inquiry marker; if
                // either is missing or they are out of order, the page is reported as not found.
                eIndex = text.LastIndexOf("ご意見・お問い合わせ");
                if (sIndex < 0 || eIndex < sIndex)
                {
                    MessageBox.Show(MusicExtractor.Properties.Resources.fUTitleExtractorWindow_notFindProgram, MusicExtractor.Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }
                text = text.Substring(sIndex, eIndex - sIndex);

                // Splitting on the share marker gives one block per broadcast.
                string[] allProgram = text.Split(new string[] { "この放送をシェア" }, StringSplitOptions.RemoveEmptyEntries);
                // The wanted day is the month and day without leading zeros, each followed by its
                // kanji marker, to match the form of the page's day text.
                string userDay = checkday.Month.ToString() + "月" + checkday.Day.ToString() + "日";
                string check = string.Empty;
                foreach (string programs in allProgram)
                {
                    // Inside a block, pieces are split at the opening corner bracket; the piece
                    // with the detail marker holds the broadcast day.
                    string[] oneProgram = programs.Split(new char[] { '「' });
                    string programday = string.Empty;
                    foreach (string shot in oneProgram)
                    {
                        if (shot.Contains("詳細を見る") && shot.Contains("日"))
                        {
                            sIndex = shot.IndexOf("詳細を見る");
                            eIndex = shot.IndexOf("日", sIndex);
                            // The day text starts right after the five-character detail marker and
                            // runs up to and including the next 日, so it has the same form as
                            // userDay; the first block whose day matches is kept.
                            programday = eIndex < 0 ? string.Empty : shot.Substring(sIndex + 5, eIndex - (sIndex + 5) + 1);
                            if (programday == userDay)
                            {
                                check = programs;
                                break;
                            }
                        }
                    }
                    if (check != string.Empty)
                    {
                        break;
                    }
                }
                if (check == string.Empty)
                {
                    MessageBox.Show(MusicExtractor.Properties.Resources.fUTitleExtractorWindow_notFindProgram, MusicExtractor.Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return;
                }

                //データ整形
                string[] remakeprogram = check.Split(new char[] { '「' });
                // Pieces of the chosen block are split at the opening corner bracket; each song
                // piece holds the title before the closing corner bracket and the artist after it.
                foreach (string onedata in remakeprogram)
                {
                    //「」で分けられているが前後に要素があるので1～nで見ていくようにしています
                    if (!onedata.Contains("詳細を見る"))
                    {
                        //title
                        string[] buff = onedata.Split(new char[] { '」' });
                        // Pieces without a closing corner bracket give a single part and are
                        // skipped.
                        if (buff.Length >= 2)
                        {
                            string mtitle = buff[0];
                            // The artist text is cut at its last full-width opening bracket,
                            // dropping whatever follows it; if there is none, the whole text is
                            // kept.
                            string martist = buff[1].LastIndexOf('（') < 0 ? buff[1] : buff[1].Substring(0, buff[1].LastIndexOf('（'));

                            // The title gets the same width conversion and reserved-character
                            // swaps as the listing branch.
                            mtitle = Microsoft.VisualBasic.Strings.StrConv(mtitle, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                            mtitle = mtitle.Replace("\\", "￥");
                            mtitle = mtitle.Replace("/", "／");
                            mtitle = mtitle.Replace(":", "：");
                            mtitle = mtitle.Replace(";", "；");
                            mtitle = mtitle.Replace("*", "＊");
                            mtitle = mtitle.Replace("?", "？");
                            mtitle = mtitle.Replace("\"", "'");
                            mtitle = mtitle.Replace("<", "＜");
                            mtitle = mtitle.Replace(">", "＞");
                            mtitle = mtitle.Replace("|", "｜");
                            mtitle = mtitle.Replace(".", "．");
                            mtitle = mtitle.Replace("(", "[");
                            mtitle = mtitle.Replace(")", "]");
                            //artist
                            //（）で囲まれてるので剥がす
                            martist = Microsoft.VisualBasic.Strings.StrConv(martist, Microsoft.VisualBasic.VbStrConv.Narrow, 0);
                            // After the narrow conversion, a full-width bracket pair around the
                            // artist has become ASCII brackets, which are peeled off here before
                            // any remaining brackets are turned into square ones.
                            if (martist.Length > 0 && martist.Substring(0, 1) == "(" && martist.Substring(martist.Length - 1, 1) == ")")
                            {
                                martist = martist.Substring(1, martist.Length - 2);
                            }
                            martist = martist.Replace("\\", "￥");
                            martist = martist.Replace("/", "／");
                            martist = martist.Replace(":", "：");
                            martist = martist.Replace(";", "；");
                            martist = martist.Replace("*", "＊");
                            martist = martist.Replace("?", "？");
                            martist = martist.Replace("\"", "'");
                            martist = martist.Replace("<", "＜");
                            martist = martist.Replace(">", "＞");
                            martist = martist.Replace("|", "｜");
                            martist = martist.Replace(".", "．");
                            martist = martist.Replace("(", "[");
                            martist = martist.Replace(")", "]");

                            // Combined as title(artist), then cleaned the same way as listing
                            // entries.
                            string adddata = ReplaceInvalidCharacter(mtitle + "(" + martist + ")");
                            adddata = ReplaceUnicodeFromJIS(adddata);
                            m_titles.Add(adddata);
                            m_checked.Add(true);
                        }
                    }
                }

                //歌い出しと歌終わりは寄席番組なので消す
                if (m_titles.Count >= 2)
                {
                    // The first and last entries are removed from both lists together so m_titles
                    // and m_checked stay aligned; with exactly two entries the list ends up empty.
                    m_titles.RemoveAt(0);
                    m_titles.RemoveAt(m_titles.Count - 1);
                    m_checked.RemoveAt(0);
                    m_checked.RemoveAt(m_checked.Count - 1);
                }
            }

            // Reached only when a branch has parsed its source; every failure above returns before
            // the list box is asked to refresh.
            m_updater.AddUpdateInfo(new UpdateViewInfo(this.UpdateTitleCheckedListBox));
        }
        private void ExecuteShowWebBrowser()
        {
            // Opens the monthly archive page for the picked date with the shell's default handler.
            Process.Start(GetBrowserURL());
        }

        private void ExecuteApplyTitle()
        {
            // Nothing is applied if no target was set or if it is no longer in the editor list.
            if (m_editors.Contains(m_terget))
            {
                // The method works in two passes: the first counts the checked entries to size the
                // array, and the second copies titles in list order. With checks true, false,
                // true, the editor gets titles 0 and 2.
                int count = 0;
                for (int ix = 0; ix < m_checked.Count; ix++)
                {
                    if (m_checked[ix])
                    {
                        count++;
                    }
                }

                string[] selectTitles = new string[count];
                int pos = 0;
                for (int ix = 0; ix < m_checked.Count; ix++)
                {
                    if (m_checked[ix])
                    {
                        selectTitles[pos] = m_titles[ix];
                        pos++;
                    }
                }

                m_terget.ExecuteApplyTitle(selectTitles);	//選択中のタイトル名を反映させる
                m_terget.UpdateView();
            }
        }

        private void ExecuteUpDown(bool up)
        {
            // SelectedIndex is -1 when nothing is selected, so the whole move is skipped then.
            if (ctlTitleCheckedListBox.SelectedIndices.Count > 0)
            {
                if (up)
                {
                    // Moving up needs a previous entry; the title and its check flag are swapped
                    // together to keep the lists paired.
                    if (ctlTitleCheckedListBox.SelectedIndex > 0)
                    {
                        string buff = m_titles[ctlTitleCheckedListBox.SelectedIndex];
                        m_titles[ctlTitleCheckedListBox.SelectedIndex] = m_titles[ctlTitleCheckedListBox.SelectedIndex - 1];
                        m_titles[ctlTitleCheckedListBox.SelectedIndex - 1] = buff;

                        bool cbuff = m_checked[ctlTitleCheckedListBox.SelectedIndex];
                        m_checked[ctlTitleCheckedListBox.SelectedIndex] = m_checked[ctlTitleCheckedListBox.SelectedIndex - 1];
                        m_checked[ctlTitleCheckedListBox.SelectedIndex - 1] = cbuff;

                        // The selection follows the moved item, and UpdateTitleCheckedListBox
                        // restores this index after rebuilding the items.
                        ctlTitleCheckedListBox.SelectedIndex -= 1;

                        m_updater.AddUpdateInfo(new UpdateViewInfo(this.UpdateTitleCheckedListBox));
                    }
                }
                else
                {
                    // Moving down needs a following entry, so the last item stays in place.
                    if (ctlTitleCheckedListBox.SelectedIndex < m_titles.Count - 1)
                    {
                        string buff = m_titles[ctlTitleCheckedListBox.SelectedIndex];
                        m_titles[ctlTitleCheckedListBox.SelectedIndex] = m_titles[ctlTitleCheckedListBox.SelectedIndex + 1];
                        m_titles[ctlTitleCheckedListBox.SelectedIndex + 1] = buff;

                        bool cbuff = m_checked[ctlTitleCheckedListBox.SelectedIndex];
                        m_checked[ctlTitleCheckedListBox.SelectedIndex] = m_checked[ctlTitleCheckedListBox.SelectedIndex + 1];
                        m_checked[ctlTitleCheckedListBox.SelectedIndex + 1] = cbuff;

                        ctlTitleCheckedListBox.SelectedIndex += 1;

                        m_updater.AddUpdateInfo(new UpdateViewInfo(this.UpdateTitleCheckedListBox));
                    }
                }
            }
        }

        private void ExecuteApplyCheck(int index, bool value)
        {
            // index comes from the list box, which is built from m_titles in order, so it points
            // at the same entry here.
            m_checked[index] = value;
        }

        /// <summary>
        /// 指定URLの内容を入手する
        /// </summary>
        private string GetContents(string url)
        {
            // Any failure while opening or reading the address is swallowed and gives an empty
            // string, which callers treat as no data.
            string site = string.Empty;
            try
            {
                using (WebClient wc = new WebClient())
                using (System.IO.Stream netStream = wc.OpenRead(url))
                using (StreamReader sr = new StreamReader(netStream, System.Text.Encoding.UTF8))
                {
                    site = sr.ReadToEnd();
                }
            }
            catch
            {
            }

            return site;
        }

        /// <summary>
        /// タイトルの抽出実行（デバッグ用の時はweb上の記述から）
        /// </summary>
        private void ExecuteScriptForTitle()
        {
            // Developer mode skips the scripts and parses the web or HTML source instead.
            if (m_developerMode)
            {
                ExecuteReadTitleFromWeb();
            }
            else
            {
                // An empty path means the folder, a .vbs file or an .exe file for the selection is
                // missing; then nothing runs and the lists stay unchanged.
                string targetpath = GetScriptPath();
                if (targetpath != string.Empty)
                {
                    ProcessStartInfo processInfo = new ProcessStartInfo();
                    DateTime date = ctlDateTimePicker.Value;
                    string dateText = date.ToString(@"yyyyMMdd");
                    // A .vbs file is run through cscript.exe with its quoted path, the verb
                    // Extract and the date as eight digits; an .exe is started directly with the
                    // same verb and date.
                    processInfo.FileName = "cscript.exe";
                    processInfo.Arguments = "\"" + targetpath + "\" Extract " + dateText;
                    if (Path.GetExtension(targetpath) == ".exe")
                    {
                        processInfo.FileName = targetpath;
                        processInfo.Arguments = "Extract " + dateText;
                    }
                    processInfo.CreateNoWindow = true;
                    // Shell execution is turned off because standard output can only be redirected
                    // that way; no console window is shown.
                    processInfo.UseShellExecute = false;
                    processInfo.RedirectStandardOutput = true;
                    Process run = Process.Start(processInfo);
                    // Output is read asynchronously before the wait, so a script that writes more
                    // than the pipe buffer is not blocked while this thread waits for it to exit.
                    System.Threading.Tasks.Task<string> output = run.StandardOutput.ReadToEndAsync();
                    // On timeout the process is killed and the lists keep their old entries.
                    if (!run.WaitForExit(k_scriptTimeout))
                    {
                        run.Kill();
                        run.Dispose();
                        MessageBox.Show(MusicExtractor.Properties.Resources.fUTitleExtractorWindow_timeoverScript, MusicExtractor.Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    string result = output.Result;
                    run.Dispose();

                    // The output is split on CRLF only, and empty pieces are dropped; if nothing
                    // remains, the lists keep their old entries.
                    string[] lines = result.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    if (lines.Length > 0)
                    {
                        m_titles.Clear();
                        m_checked.Clear();

                        // For .vbs runs the first two output lines are skipped and titles start at
                        // the third; other scripts contribute every line.
                        if (Path.GetExtension(targetpath) == ".vbs")
                        {
                            //vbscriptは帰る値が１～１２まであり、３からになるので取得間違えないようにループを切る
                            for (int ix = 2; ix < lines.Length; ix++)
                            {
                                string title = lines[ix].Trim();
                                if (title != string.Empty)
                                {
                                    // Blank lines are dropped, and characters that cannot appear
                                    // in file names become underscores; these titles do not pass
                                    // through ReplaceUnicodeFromJIS.
                                    title = ReplaceInvalidCharacter(title);
                                    m_titles.Add(title);
                                    m_checked.Add(true);
                                }
                            }
                        }
                        else
                        {
                            for (int ix = 0; ix < lines.Length; ix++)
                            {
                                string title = lines[ix].Trim();
                                if (title != string.Empty)
                                {
                                    title = ReplaceInvalidCharacter(title);
                                    m_titles.Add(title);
                                    m_checked.Add(true);
                                }
                            }
                        }
                    }

                    // The refresh is requested even when the script output was empty.
                    m_updater.AddUpdateInfo(new UpdateViewInfo(this.UpdateTitleCheckedListBox));
                }
            }
        }
        private void ExecuteScriptForBrowser()
        {
            // Developer mode opens the archive page directly instead of asking a script for an
            // address.
            if (m_developerMode)
            {
                ExecuteShowWebBrowser();
            }
            else
            {
                string targetpath = GetScriptPath();
                if (targetpath != string.Empty)
                {
                    ProcessStartInfo processInfo = new ProcessStartInfo();
                    DateTime date = ctlDateTimePicker.Value;
                    string dateText = date.ToString(@"yyyyMMdd");
                    processInfo.FileName = "cscript.exe";
                    // Uses the same launch rules as ExecuteScriptForTitle, but with the verb
                    // Browser.
                    processInfo.Arguments = "\"" + targetpath + "\" Browser " + dateText;
                    if (Path.GetExtension(targetpath) == ".exe")
                    {
                        processInfo.FileName = targetpath;
                        processInfo.Arguments = "Browser " + dateText;
                    }
                    processInfo.CreateNoWindow = true;
                    processInfo.UseShellExecute = false;
                    processInfo.RedirectStandardOutput = true;
                    Process run = Process.Start(processInfo);
                    System.Threading.Tasks.Task<string> output = run.StandardOutput.ReadToEndAsync();
                    if (!run.WaitForExit(k_scriptTimeout))
                    {
                        run.Kill();
                        run.Dispose();
                        MessageBox.Show(MusicExtractor.Properties.Resources.fUTitleExtractorWindow_timeoverScript, MusicExtractor.Properties.Resources.Application_Name, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    string result = output.Result;
                    run.Dispose();

                    string[] lines = result.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                    // At least three output lines are required for either script kind. A .vbs
                    // result opens its third line and an .exe result its first, each through
                    // Process.Start with the shell's default handler.
                    if (lines.Length >= 3)
                    {
                        if (Path.GetExtension(targetpath) == ".vbs")
                        {
                            //vbscriptは帰る値が１～１２まであり、とりあえず３に為る者を開くようにする
                            Process.Start(lines[2]);
                        }
                        else
                        {
                            Process.Start(lines[0]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// スクリプトのファイル名を予め作っておく
        /// </summary>
        private void ExecuteCreateScriptNames()
        {
            // The list is always cleared first, so in developer mode it stays empty and the combo
            // box shows nothing.
            m_scripts.Clear();
            if (!m_developerMode)
            {
                string exportPath = Path.Combine(Application.StartupPath, k_scriptFolder);
                if (Directory.Exists(exportPath))
                {
                    string[] names = Directory.GetFiles(exportPath);
                    foreach (string onename in names)
                    {
                        // Every file in the folder is listed without its extension; a .vbs and an
                        // .exe with the same base name appear as two identical entries, and
                        // GetScriptPath resolves both of them to the .vbs.
                        m_scripts.Add(Path.GetFileNameWithoutExtension(onename));
                    }
                }
            }

            // Both script refreshes are requested, since the combo contents depend on this list
            // and the control visibility depends on the mode.
            m_updater.AddUpdateInfo(new UpdateViewInfo(this.UpdateScriptControls));
            m_updater.AddUpdateInfo(new UpdateViewInfo(this.UpdateScriptCombobox));
        }

        /// <summary>
        /// ファイル名として使用できない文字を置換処理する
        /// </summary>
        private string ReplaceInvalidCharacter(string title)
        {
            // Each character reported by Path.GetInvalidFileNameChars is replaced with an
            // underscore, so on Windows A:B becomes A_B; the exact set depends on the platform.
            char[] invalidChars = System.IO.Path.GetInvalidFileNameChars();
            foreach(char targetChar in invalidChars)
            {
                title = title.Replace(targetChar, '_');
            }
            return title;
        }

        /// <summary>
        /// htmlからタイトルを呼んだとき、JISコードと交換しきれていない文字[&#xxxx;]を
        /// 文字コードを直接指定して文字に代入する方法で置換する
        /// </summary>
        private string ReplaceUnicodeFromJIS(string title)
        {
            while(true)
            {
                // The loop repeats until no &# remains. For A&#65；B the digits 65 are parsed as a
                // decimal code and the whole reference is replaced, giving AAB.
                int startIndex = title.IndexOf("&#");
                if(startIndex < 0)
                {
                    break;
                }
                // The end marker is the full-width semicolon because both callers convert ASCII
                // semicolons to full-width ones before calling this.
                int endIndex = title.IndexOf("；", startIndex);
                // A missing terminator, an empty digit run or non-numeric digits stop the loop and
                // leave this and all later references unconverted.
                if (endIndex <= startIndex + 2)
                {
                    break;
                }
                string untreated = title.Substring(startIndex + 2, endIndex - startIndex - 2);
                Int32 sjisCode = 0;
                if(Int32.TryParse(untreated, out sjisCode) == false)
                {
                    break;
                }
                // The parsed number is used directly as a UTF-16 code unit.
                char expChar = (char)sjisCode;
                // The four branches differ only in whether text exists before or after the
                // reference; each one splices the character into the place of the reference.
                if(startIndex == 0)
                {
                    if(endIndex + 1 == title.Length)
                    {
                        title = expChar.ToString();
                    }
                    else
                    {
                        title = expChar + title.Substring(endIndex + 1);
                    }
                }
                else
                {
                    if (endIndex + 1 == title.Length)
                    {
                        title = title.Substring(0, startIndex) + expChar;
                    }
                    else
                    {
                        title = title.Substring(0, startIndex) + expChar + title.Substring(endIndex + 1);
                    }
                }
            }
            return title;
        }

        #endregion



        #region UI

        /// <summary>
        /// フォームの更新
        /// </summary>
        public void UpdateView()
        {
            // Public entry that lets the owner redraw the window through the same updater.
            m_updater.UpdateView();
        }

        /// <summary>
        /// 開発モードでスクリプト取得関係の操作の見た目を変える
        /// </summary>
        private void UpdateScriptControls()
        {
            // The script label and combo box are hidden in developer mode, where scripts are not
            // used.
            ctlScriptLabel.Visible = !m_developerMode;
            ctlScriptComboBox.Visible = !m_developerMode;
        }

        /// <summary>
        /// スクリプトコンボボックスの表示更新
        /// </summary>
        private void UpdateScriptCombobox()
        {
            // Rebuilt from m_scripts on each refresh, so the selection goes back to the first
            // script whenever this runs.
            ctlScriptComboBox.Items.Clear();
            foreach (string showname in m_scripts)
            {
                ctlScriptComboBox.Items.Add(showname);
            }

            if(ctlScriptComboBox.Items.Count > 0)
            {
                ctlScriptComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 番組表をリストに表示
        /// </summary>
        private void UpdateTitleCheckedListBox()
        {
            // The selected index is saved before the items are cleared and restored afterwards if
            // it is still in range; -1 (nothing selected) also passes the check and keeps nothing
            // selected.
            int selectIndex = ctlTitleCheckedListBox.SelectedIndex;

            ctlTitleCheckedListBox.Items.Clear();
            for (int ix = 0; ix < m_titles.Count; ix++)
            {
                ctlTitleCheckedListBox.Items.Add(m_titles[ix]);
                // SetItemChecked raises ItemCheck, whose handler writes the value back to
                // m_checked unless the updater's Supress flag is set.
                ctlTitleCheckedListBox.SetItemChecked(ix, m_checked[ix]);
            }

            if (ctlTitleCheckedListBox.Items.Count > selectIndex)
            {
                ctlTitleCheckedListBox.SelectedIndex = selectIndex;
            }
        }

        private string GetTargetURL()
        {
            // In the settings template, yyyy, MM and dd are replaced with the four-digit year and
            // the two-digit month and day of the picked date.
            string url = MusicExtractor.Properties.Settings.Default.ProgramListUrl;
            DateTime buff = ctlDateTimePicker.Value;
            url = url.Replace("yyyy", buff.ToString("yyyy"));
            url = url.Replace("MM", buff.ToString("MM"));
            url = url.Replace("dd", buff.ToString("dd"));
            return url;
        }

        private string GetBrowserURL()
        {
            // A fixed monthly archive address; only the year and month are substituted, so every
            // day of a month opens the same page.
            string url = @"http://www.nhk.or.jp/ml/archive/yyyyMM.html";
            DateTime buff = ctlDateTimePicker.Value;
            url = url.Replace("yyyy", buff.ToString("yyyy"));
            url = url.Replace("MM", buff.ToString("MM"));
            return url;
        }

        /// <summary>
        /// 指定されているスクリプトのパスを入手する
        /// </summary>
        private string GetScriptPath()
        {
            string exportPath = Path.Combine(Application.StartupPath, k_scriptFolder);
            if (Directory.Exists(exportPath))
            {
                // .vbs is tried before .exe; with no selection, SelectedItem is null and the file
                // names become just .vbs and .exe.
                string scriptName = ctlScriptComboBox.SelectedItem + ".vbs";
                string targetFile = Path.Combine(exportPath, scriptName);
                if (File.Exists(targetFile))
                {
                    return targetFile;
                }

                scriptName = ctlScriptComboBox.SelectedItem + ".exe";
                targetFile = Path.Combine(exportPath, scriptName);
                if (File.Exists(targetFile))
                {
                    return targetFile;
                }
            }

            // An empty string signals that no script could be resolved, and both callers then do
            // nothing.
            return string.Empty;
        }

        #endregion
    }
}
