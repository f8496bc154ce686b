/*
 * Help window. When it loads, it shows the text for the form named in strName, read from the UTF-8
 * file Help.txt in the program folder. If the file or the topic is missing, a fixed message naming
 * the form is shown instead.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace POS
{
    /// <summary>
    /// Help: shows the topic of form strName from Help.txt in the program folder (sections
    /// "[form name]" followed by their text).
    /// </summary>
    public class frmHelpMe : BaseClass.frmDialog
    {
        public string strName = "";
        private TextBox txtHelp;
        private Button btnClose;

        public frmHelpMe()
        {
            this.txtHelp = new TextBox();
            this.btnClose = new Button();
            this.txtHelp.Dock = DockStyle.Fill;
            this.txtHelp.Multiline = true;
            this.txtHelp.ReadOnly = true;
            this.txtHelp.ScrollBars = ScrollBars.Vertical;
            this.btnClose.Dock = DockStyle.Bottom;
            this.btnClose.Text = "关闭(Esc)";
            this.btnClose.Click += delegate { Close(); };
            this.ClientSize = new System.Drawing.Size(480, 360);
            this.Controls.Add(this.txtHelp);
            this.Controls.Add(this.btnClose);
            this.Name = "frmHelpMe";
            this.Text = "帮助";
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            this.txtHelp.Text = GetTopic(strName);
            // Leaves the caret at the start with no text selected.
            this.txtHelp.Select(0, 0);
        }

        /// <summary>
        /// Scans the file line by line. Once a header "[name]" matches (ignoring case), the lines
        /// after it are collected untrimmed, up to the next header or the end of the file. The
        /// result is then trimmed. A matching header with nothing under it returns an empty string,
        /// not the fallback message.
        /// </summary>
        private static string GetTopic(string name)
        {
            string file = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help.txt");
            if (File.Exists(file))
            {
                StringBuilder sb = null;
                foreach (string line in File.ReadAllLines(file, Encoding.UTF8))
                {
                    string l = line.Trim();
                    bool head = l.StartsWith("[") && l.EndsWith("]");
                    if (sb != null && head) break;
                    if (sb != null) sb.Append(line).Append("\r\n");
                    else if (head && string.Equals(l.Substring(1, l.Length - 2), name, StringComparison.OrdinalIgnoreCase)) sb = new StringBuilder();
                }
                if (sb != null) return sb.ToString().Trim();
            }
            return "暂无此窗口（" + name + "）的帮助内容。";
        }
    }
}
