/*
 * Dialog that shows a read-only original name and, on Ok, copies the typed new name into the name
 * label of the open edit menu form.
 */
namespace GN_Admin.ImportCSV.Forms_EditMenu.Forms_EditForms;

public partial class F_edit_NewName : Form
{
    public F_edit_NewName()
    {
        InitializeComponent();
    }

    private void Form_OnLoad(object sender, EventArgs e)
    {
        // Focus starts in the new-name box so typing begins there.
        ActiveControl = TB_newName;
    }

    private void Cancel(object sender, EventArgs e)
    {
        // zamykanie okna
        Close();
    }

    private void Save(object sender, EventArgs e)
    {
        // ustawianie nowej nazwy w Label do której się odwołuje
        ((F_EditMenu)Application.OpenForms["F_EditMenu"]).LB_data_name.Text = TB_newName.Text;

        Close();
    }
}
