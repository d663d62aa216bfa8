/*
 * Opens a module's help text in a read-only box when the form loads, scrolled to the start or to
 * the first heading that matches the tag. A missing file closes the window with a message instead.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace ProgInfo
{
    /// <summary>
    /// Shows the module's documentation, the file Docs/&lt;module&gt;.txt beside the program: its
    /// start, or the section whose heading ("# tag") the tag names.
    /// </summary>
    public class F_HelpWindow : Form
    {
        private readonly string _path;
        private readonly string _tag;
        private TextBox txtHelp;

        public F_HelpWindow(string module, string tag)
        {
            // The path is resolved from the program's base directory, not from the current
            // directory.
            _path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Docs", module + ".txt");
            _tag = tag;
            InitializeComponent();
            Text = "Dokumentacja - " + module;
            Load += F_HelpWindow_Load;
        }

        private void F_HelpWindow_Load(object? sender, EventArgs e)
        {
            if (!File.Exists(_path))
            {
                gnMsgBox.MsgBox.Show("Brak dokumentacji modułu: " + Path.GetFileNameWithoutExtension(_path), "Dokumentacja", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Closing during Load keeps an empty help window from being shown.
                Close();
                return;
            }
            // CRLF is first reduced to LF so that no line break is doubled, then every break
            // becomes Environment.NewLine, which the TextBox needs to show line breaks.
            txtHelp.Text = File.ReadAllText(_path).Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            // An empty tag, or a heading that is not found (-1), leaves the caret at 0, the start
            // of the text.
            int section = _tag.Length == 0 ? 0 : txtHelp.Text.IndexOf("# " + _tag, StringComparison.CurrentCultureIgnoreCase);
            txtHelp.Select(Math.Max(0, section), 0);
            txtHelp.ScrollToCaret();
        }

        private void InitializeComponent()
        {
            txtHelp = new TextBox { Name = "txtHelp", Dock = DockStyle.Fill, Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, BackColor = SystemColors.Window };
            Controls.Add(txtHelp);
            ClientSize = new Size(640, 480);
            Name = "F_HelpWindow";
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
