namespace GN_Admin.ImportCSV.Forms_CompatibilityDetails;

public partial class F_CharacterLength : Form
{
    public F_CharacterLength()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Both lists are read in pairs at the same index: OverflowingCells fills grid columns 0-1 and
    /// CellLengthMaxLength fills columns 2-3, so the second list needs at least as many items. Rows
    /// are never cleared, so a second call appends.
    /// </summary>
    public void PrintOverflowingCells(List<string> OverflowingCells, List<int> CellLengthMaxLength)
    {
        // wychodzenie w przypadku jak brak elementów
        if (OverflowingCells.Count == 0)
            return;

        // An odd last item is skipped, so 5 items give 2 rows.
        for (var elementNr = 0; elementNr < OverflowingCells.Count - 1; elementNr += 2)
        {
            var newRowNr = DGV_missingCells.Rows.Add();
            DGV_missingCells.Rows[newRowNr].Cells[0].Value = OverflowingCells[elementNr];
            DGV_missingCells.Rows[newRowNr].Cells[1].Value = OverflowingCells[elementNr + 1];
            DGV_missingCells.Rows[newRowNr].Cells[2].Value = CellLengthMaxLength[elementNr];
            DGV_missingCells.Rows[newRowNr].Cells[3].Value = CellLengthMaxLength[elementNr + 1];
        }

        DGV_missingCells.ClearSelection();
        label1.Text = "Ilość: " + DGV_missingCells.Rows.Count;
    }

    private void JumpToRow(object sender, DataGridViewCellEventArgs e)
    {
        // wychodzenie jak zaznaczono komórkę out of range
        if (e.RowIndex == -1)
            return;

        var rowIndex = DGV_missingCells.CurrentCell.RowIndex;
        var columnValue = DGV_missingCells.Rows[rowIndex].Cells[0].Value?.ToString();
        var rowValue = DGV_missingCells.Rows[rowIndex].Cells[1].Value?.ToString();

        // wychodzenie jeśli nie znaleziono odpowiadającej kolumny
        if (rowValue == F_ImportCSV.MissingColumn)
            return;

        // szukanie okna importowania i wyciągnięcie jego wskaźnika w celu zrealizowania metody skoku do kordynatu
        var F_ImportCSVPtr = lanroVio.CommonInfo.FindFormOpen<F_ImportCSV>();

        F_ImportCSVPtr?.BringToFront();
            
        if (F_ImportCSVPtr == null)
            return;

        // Values go in grid column order: the column first, then the row.
        List<string> rowCoordinate = [columnValue!, rowValue!];
        F_ImportCSVPtr.JumpToRow(rowCoordinate);
    }
}
