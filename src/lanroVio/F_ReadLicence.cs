namespace lanroVio
{
    public class F_ReadLicence : Form
    {
        public F_ReadLicence(string connStr, bool onlyForThisApp) { }
    }
}
