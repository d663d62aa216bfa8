namespace lanroVio
{
    public class F_LogWindow : Form
    {
        public void SetTitle(string title) { }
        public void ProgressBarMaxValue(int value) { }
        public void ProgressBarStep() { }
        public void AddLogPos(int index, string text) { }
        public void PosStateMessage(string text) { }
        public void PosStateOK() { }
        public void PosStateError(string text) { }
        public void PosEndProcess() { }
    }
}
