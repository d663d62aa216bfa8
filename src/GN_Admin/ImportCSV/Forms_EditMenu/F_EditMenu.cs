namespace GN_Admin.ImportCSV.Forms_EditMenu
{
    public class F_EditMenu : Form
    {
        public Label LB_data_name = new Label();
    }
}
