namespace GN_Admin.ImportCSV
{
    public class F_ImportCSV : Form
    {
        public void JumpToRow(List<string> rowAndColumn) { }
    }
}
