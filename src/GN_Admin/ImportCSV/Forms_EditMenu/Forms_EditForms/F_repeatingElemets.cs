/*
 * Fills a display grid from a flat string list, reading it as consecutive row and data pairs, one
 * grid row per pair.
 */
using System.Windows.Forms;

namespace GN_Admin.ImportCSV.Forms_EditMenu.Forms_EditForms;

public partial class F_repeatingElemets : Form
{
    public F_repeatingElemets()
    {
        InitializeComponent();
    }

    /// <summary>Generowanie okna wyświetlającego powtarzające się wiersze</summary>
    /// <param name="repeatingElementsList">lista złożona z elementów składających się na kolejne pary wiersz, dane</param>
    public void GenerateForm(List<string> repeatingElementsList)
    {
        // Clearing first lets the same form be refilled without keeping earlier rows.
        DGV_repeatingCells.Rows.Clear();
        // Stopping below Count - 1 skips an unpaired last element: a list of 5 gives rows from
        // indices 0-1 and 2-3, and index 4 is ignored.
        for (var repeatingElementsListNr = 0; repeatingElementsListNr < repeatingElementsList.Count - 1; repeatingElementsListNr += 2)
        {
            var newRow = DGV_repeatingCells.Rows.Add();
            DGV_repeatingCells.Rows[newRow].Cells[0].Value = repeatingElementsList[repeatingElementsListNr];
            DGV_repeatingCells.Rows[newRow].Cells[1].Value = repeatingElementsList[repeatingElementsListNr + 1];
        }

        DGV_repeatingCells.ClearSelection();
    }
}
