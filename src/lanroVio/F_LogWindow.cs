/*
 * Shows the log of a running job. The caller sets the progress maximum, then for each position
 * calls AddLogPos followed by the state and message methods, which act on the row added last. It
 * ends with PosEndProcess, which enables closing.
 */
using System;
using System.Windows.Forms;
using gnCommonControls;

namespace lanroVio
{
    /// <summary>
    /// A run's log: one line per position with its state picture and message, a progress bar,
    /// and the end of the run shown.
    /// </summary>
    public class F_LogWindow : Form
    {
        public const int StateWorking = 0, StateOK = 1, StateError = 2;

        private DataGridView dgLog;
        private gnDataGridViewImageListColumn dgcState;
        private ProgressBar progressBar;
        private Label lblEnd;
        private Button btnClose;
        /// <summary>
        /// -1 until the first AddLogPos; the Pos* methods need a row added first.
        /// </summary>
        private int _current = -1;

        public F_LogWindow()
        {
            InitializeComponent();
        }

        public void SetTitle(string title) => Text = title;

        public void ProgressBarMaxValue(int value) => progressBar.Maximum = value;

        public void ProgressBarStep() => progressBar.Increment(1);

        /// <summary>Adds the line of a position; the next states and messages are its.</summary>
        public void AddLogPos(int index, string text)
        {
            // Cells are state, 1-based number, position text and an empty message, so index 0
            // shows as 1.
            _current = dgLog.Rows.Add(StateWorking, index + 1, text, "");
            dgLog.FirstDisplayedScrollingRowIndex = _current;
        }

        public void PosStateMessage(string text) => dgLog.Rows[_current].Cells[3].Value = text;

        public void PosStateOK() => dgLog.Rows[_current].Cells[0].Value = StateOK;

        public void PosStateError(string text)
        {
            dgLog.Rows[_current].Cells[0].Value = StateError;
            PosStateMessage(text);
        }

        public void PosEndProcess()
        {
            // Fills the bar however many steps were made.
            progressBar.Value = progressBar.Maximum;
            lblEnd.Text = "Zakończono";
            btnClose.Enabled = true;
        }

        private void InitializeComponent()
        {
            dgcState = new gnDataGridViewImageListColumn { Name = "dgcState", HeaderText = "", Width = 24 };
            dgcState.Images.Add(new gnDataGridViewImageListColumn.ImageListItem { Value = StateWorking, Image = GN_Admin.Properties.Resources.info_16px });
            dgcState.Images.Add(new gnDataGridViewImageListColumn.ImageListItem { Value = StateOK, Image = GN_Admin.Properties.Resources.check_32px });
            dgcState.Images.Add(new gnDataGridViewImageListColumn.ImageListItem { Value = StateError, Image = GN_Admin.Properties.Resources.error__16px });
            dgLog = new DataGridView
            {
                Name = "dgLog", Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false, AllowUserToDeleteRows = false,
                RowHeadersVisible = false, SelectionMode = DataGridViewSelectionMode.FullRowSelect,
            };
            dgLog.Columns.Add(dgcState);
            dgLog.Columns.Add("dgcLp", "Lp.");
            dgLog.Columns.Add("dgcPozycja", "Pozycja");
            dgLog.Columns.Add("dgcKomunikat", "Komunikat");
            dgLog.Columns["dgcLp"].Width = 40;
            dgLog.Columns["dgcPozycja"].Width = 220;
            dgLog.Columns["dgcKomunikat"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            progressBar = new ProgressBar { Name = "progressBar", Dock = DockStyle.Bottom, Height = 18 };
            lblEnd = new Label { Name = "lblEnd", Location = new Point(8, 9), AutoSize = true };
            btnClose = new Button { Name = "btnClose", Text = "Zamknij", Enabled = false, Dock = DockStyle.Right, Width = 80 };
            btnClose.Click += (_, _) => Close();
            var bottom = new Panel { Dock = DockStyle.Bottom, Height = 33 };
            bottom.Controls.AddRange(new Control[] { lblEnd, btnClose });
            Controls.Add(dgLog);
            Controls.Add(progressBar);
            Controls.Add(bottom);
            ClientSize = new Size(520, 320);
            Name = "F_LogWindow";
            StartPosition = FormStartPosition.CenterScreen;
        }
    }
}
