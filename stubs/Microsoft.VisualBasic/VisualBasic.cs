// Stand-in for the VB runtime library (Microsoft.VisualBasic.dll), which Debian's Mono lacks at run
// time: Strings.StrConv with VbStrConv.Narrow and Interaction.InputBox, the members the project calls.
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
    [Flags]
    public enum VbStrConv
    {
        None = 0,
        Narrow = 8,
    }

    public static class Strings
    {
        private const string k_wideKana = "。「」、・ヲァィゥェォャュョッーアイウエオカキクケコサシスセソタチツテトナニヌネノハヒフヘホマミムメモヤユヨラリルレロワン\u3099\u309A゛゜";
        private const string k_narrowKana = "｡｢｣､･ｦｧｨｩｪｫｬｭｮｯｰｱｲｳｴｵｶｷｸｹｺｻｼｽｾｿﾀﾁﾂﾃﾄﾅﾆﾇﾈﾉﾊﾋﾌﾍﾎﾏﾐﾑﾒﾓﾔﾕﾖﾗﾘﾙﾚﾛﾜﾝﾞﾟﾞﾟ";

        /// <summary>Narrow: full-width ASCII, the ideographic space and full-width katakana to half-width.</summary>
        public static string StrConv(string str, VbStrConv Conversion, int LocaleID = 0)
        {
            // Any conversion other than Narrow throws here, while the VB runtime's StrConv also
            // handles others such as Wide, Uppercase and Lowercase.
            if (Conversion != VbStrConv.Narrow)
            {
                throw new ArgumentException("Only VbStrConv.Narrow is supported.", nameof(Conversion));
            }
            if (str == null)
            {
                return null;
            }
            StringBuilder result = new StringBuilder(str.Length);
            foreach (char c in str)
            {
                if (c >= '\uFF01' && c <= '\uFF5E')
                {
                    result.Append((char)(c - 0xFEE0));
                }
                else if (c == '\u3000')
                {
                    result.Append(' ');
                }
                else if (c >= '\u30A1' && c <= '\u30FC')
                {
                    foreach (char part in c.ToString().Normalize(NormalizationForm.FormD))
                    {
                        int index = k_wideKana.IndexOf(part);
                        result.Append(index < 0 ? part : k_narrowKana[index]);
                    }
                }
                else
                {
                    int index = k_wideKana.IndexOf(c);
                    result.Append(index < 0 ? c : k_narrowKana[index]);
                }
            }
            return result.ToString();
        }
    }

    public static class Interaction
    {
        /// <summary>Asks for a line of text; returns it, or "" when cancelled.</summary>
        public static string InputBox(string Prompt, string Title = "", string DefaultResponse = "", int XPos = -1, int YPos = -1)
        {
            using (Form form = new Form())
            using (Label label = new Label())
            using (TextBox text = new TextBox())
            using (Button ok = new Button())
            using (Button cancel = new Button())
            {
                // An empty Title leaves the caption empty here; the VB runtime shows the
                // application name instead.
                form.Text = Title;
                form.ClientSize = new Size(360, 110);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.StartPosition = XPos < 0 || YPos < 0 ? FormStartPosition.CenterScreen : FormStartPosition.Manual;
                // XPos and YPos are used as screen pixels, while the VB runtime takes them in
                // twips.
                form.Location = new Point(Math.Max(0, XPos), Math.Max(0, YPos));
                label.SetBounds(10, 10, 340, 40);
                label.Text = Prompt;
                text.SetBounds(10, 50, 340, 20);
                text.Text = DefaultResponse;
                ok.SetBounds(194, 80, 75, 23);
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                cancel.SetBounds(275, 80, 75, 23);
                cancel.Text = "キャンセル";
                cancel.DialogResult = DialogResult.Cancel;
                form.Controls.AddRange(new Control[] { label, text, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog() == DialogResult.OK ? text.Text : "";
            }
        }
    }
}
