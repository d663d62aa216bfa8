using System.Windows.Forms;

namespace lanroVio
{
    public static class SplashInfoThread
    {
        /// <summary>A thread start: shows the message in a small window for a few seconds.</summary>
        public static void DoWork(object? message)
        {
            var form = new Form
            {
                FormBorderStyle = FormBorderStyle.FixedToolWindow, StartPosition = FormStartPosition.CenterScreen,
                Size = new Size(400, 100), TopMost = true, ShowInTaskbar = false, Text = "Informacja",
            };
            form.Controls.Add(new Label { Text = message?.ToString(), Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            var timer = new System.Windows.Forms.Timer { Interval = 3000 };
            timer.Tick += (_, _) => form.Close();
            form.Shown += (_, _) => timer.Start();
            Application.Run(form);
            timer.Dispose();
        }
    }

    public static class Telemetry
    {
        /// <summary>Records the event locally through the trace listeners; nothing is sent anywhere.</summary>
        public static void Capture(string eventName, object? properties) =>
            System.Diagnostics.Trace.TraceInformation("{0:s} {1} {2}", System.DateTime.Now, eventName, properties);
    }
}
