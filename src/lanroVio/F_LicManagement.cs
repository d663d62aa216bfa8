namespace lanroVio
{
    public class F_LicManagement : Form
    {
        public F_LicManagement(bool onlyForThisApp) { }
    }
}
