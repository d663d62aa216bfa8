namespace lanroVio
{
    public class F_ADM_PodlUz : Form
    {
        public F_ADM_PodlUz(bool onlyForThisApp) { }
    }
}
