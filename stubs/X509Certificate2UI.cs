// Stand-in for X509Certificate2UI.SelectFromCollection, which throws NotImplementedException under
// Mono: a small dialog that lists the certificates and gives back the one picked.
using System.Linq;
using System.Windows.Forms;

namespace System.Security.Cryptography.X509Certificates
{
    public enum X509SelectionFlag
    {
        SingleSelection,
        MultiSelection,
    }

    public static class X509Certificate2UI
    {
        public static X509Certificate2Collection SelectFromCollection(X509Certificate2Collection certificates, string? title, string? message, X509SelectionFlag selectionFlag)
        {
            var list = new ListBox
            {
                Dock = DockStyle.Fill,
                SelectionMode = selectionFlag == X509SelectionFlag.MultiSelection ? SelectionMode.MultiExtended : SelectionMode.One,
            };
            foreach (X509Certificate2 certificate in certificates)
                list.Items.Add(certificate.GetNameInfo(X509NameType.SimpleName, false) + " (" + certificate.GetNameInfo(X509NameType.SimpleName, true) + ", do " + certificate.NotAfter.ToShortDateString() + ")");
            if (list.Items.Count > 0) list.SelectedIndex = 0;

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Dock = DockStyle.Right };
            var cancel = new Button { Text = "Anuluj", DialogResult = DialogResult.Cancel, Dock = DockStyle.Right };
            var buttons = new Panel { Dock = DockStyle.Bottom, Height = 30 };
            buttons.Controls.AddRange(new Control[] { ok, cancel });
            using var form = new Form
            {
                Text = title, Width = 480, Height = 300, StartPosition = FormStartPosition.CenterParent,
                AcceptButton = ok, CancelButton = cancel, MinimizeBox = false, MaximizeBox = false,
            };
            form.Controls.Add(list);
            form.Controls.Add(new Label { Text = message, Dock = DockStyle.Top });
            form.Controls.Add(buttons);
            list.DoubleClick += (_, _) => form.DialogResult = DialogResult.OK;

            var selected = new X509Certificate2Collection();
            if (form.ShowDialog() == DialogResult.OK)
                foreach (int index in list.SelectedIndices.Cast<int>())
                    selected.Add(certificates[index]);
            return selected;
        }
    }
}
