namespace ProgInfo
{
    public class F_About : Form
    {
        public string ConnString { get; set; } = "";
    }
}
