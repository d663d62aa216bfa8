/*
 * Passes the text, caption, buttons and icon straight to the Windows Forms MessageBox, with an OK
 * button and no icon by default.
 */
using System.Windows.Forms;

namespace gnMsgBox
{
    /// <summary>The program's message box.</summary>
    public static class MsgBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons = MessageBoxButtons.OK, MessageBoxIcon icon = MessageBoxIcon.None) =>
            MessageBox.Show(text, caption, buttons, icon);
    }
}
