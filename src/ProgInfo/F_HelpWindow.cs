namespace ProgInfo
{
    public class F_HelpWindow : Form
    {
        public F_HelpWindow(string module, string tag) { }
    }
}
