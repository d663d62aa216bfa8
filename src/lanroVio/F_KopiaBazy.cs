namespace lanroVio
{
    public class F_KopiaBazy : Form
    {
    }
}
