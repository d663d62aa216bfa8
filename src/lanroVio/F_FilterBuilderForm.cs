namespace lanroVio
{
    public class FilterDefinition
    {
        public static FilterDefinition Builder() => new FilterDefinition();

        public FilterDefinition AddString(string field, string caption) => this;
    }

    public class F_FilterBuilderForm : Form
    {
        public F_FilterBuilderForm(FilterDefinition definition) { }

        public string DefaultField { get; set; } = "";

        public string GetFiter() => "";
    }
}
