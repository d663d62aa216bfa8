namespace TorsaTec
{
    public class F_Uzytkownicy_Add : Form
    {
        public F_Uzytkownicy_Add(int id, bool onlyForThisApp) { CurrID = id; }

        public int CurrID { get; private set; }
    }
}
