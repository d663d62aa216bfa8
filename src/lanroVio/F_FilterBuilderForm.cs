/*
 * Builds a DataView row-filter string from a field chosen out of a FilterDefinition and a typed
 * value. The caller fills the definition through chained AddString calls and passes it to the
 * dialog. It may then set DefaultField and shows the dialog. Last it calls GetFiter, which reads
 * the dialog result, the selected field and the text box.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;

namespace lanroVio
{
    /// <summary>The fields a list window can be filtered by, each with its caption.</summary>
    public class FilterDefinition
    {
        public List<(string Field, string Caption)> Fields { get; } = new List<(string Field, string Caption)>();

        public static FilterDefinition Builder() => new FilterDefinition();

        /// <summary>
        /// Returns the same instance so that calls chain. Fields keep the order they were added in,
        /// and the combo box shows them in that order.
        /// </summary>
        public FilterDefinition AddString(string field, string caption)
        {
            Fields.Add((field, caption));
            return this;
        }
    }

    /// <summary>Asks for a field and a value; GetFiter gives the DataView row filter for them.</summary>
    public class F_FilterBuilderForm : Form
    {
        private readonly FilterDefinition _definition;
        private ComboBox cbField;
        private TextBox txtValue;
        private Button btnOK;
        private Button btnCancel;

        public F_FilterBuilderForm(FilterDefinition definition)
        {
            _definition = definition;
            InitializeComponent();
            // Combo item i is the caption of Fields[i], so SelectedIndex indexes Fields directly;
            // selecting index 0 needs the definition to hold at least one field.
            cbField.Items.AddRange(definition.Fields.Select(f => (object)f.Caption).ToArray());
            cbField.SelectedIndex = 0;
        }

        /// <summary>The field chosen when the window opens.</summary>
        public string DefaultField
        {
            get => _definition.Fields[cbField.SelectedIndex].Field;
            // A field not in the list makes FindIndex return -1, which Math.Max turns into 0, the
            // first field.
            set => cbField.SelectedIndex = Math.Max(0, _definition.Fields.FindIndex(f => f.Field == value));
        }

        /// <summary>
        /// Rows whose field contains the value; empty (no filter) for an empty value or when the
        /// window was cancelled.
        /// </summary>
        public string GetFiter()
        {
            if (DialogResult != DialogResult.OK || txtValue.Text.Length == 0)
                return "";
            var value = new StringBuilder();
            // Quotes are doubled and the characters [ ] * % are bracketed so they match literally;
            // typing 50%'s gives the pattern '%50[%]''s%'.
            foreach (char c in txtValue.Text)
                value.Append(c == '\'' ? "''" : "[]*%".IndexOf(c) >= 0 ? "[" + c + "]" : c.ToString());
            return $"[{DefaultField}] LIKE '%{value}%'";
        }

        private void InitializeComponent()
        {
            cbField = new ComboBox { Name = "cbField", DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(12, 12), Size = new Size(130, 22), TabIndex = 1 };
            txtValue = new TextBox { Name = "txtValue", Location = new Point(150, 12), Size = new Size(200, 22), TabIndex = 0 };
            btnOK = new Button { Name = "btnOK", Text = "Filtruj", Location = new Point(194, 45), Size = new Size(75, 27), DialogResult = DialogResult.OK, TabIndex = 2 };
            btnCancel = new Button { Name = "btnCancel", Text = "Anuluj", Location = new Point(275, 45), Size = new Size(75, 27), DialogResult = DialogResult.Cancel, TabIndex = 3 };
            Controls.AddRange(new Control[] { cbField, txtValue, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ActiveControl = txtValue;
            ClientSize = new Size(362, 84);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "F_FilterBuilderForm";
            StartPosition = FormStartPosition.Manual;
            Text = "Filtr";
        }
    }
}
