namespace lanroVio
{
    public class F_ADM_EdytorSQL : Form
    {
        public F_ADM_EdytorSQL(string? sql, string? caption) { }
    }
}
