using System.Reflection;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GN_Admin.Tests
{
    /// <summary>
    /// Drives windows as a user does: runs a form's message loop while a timer takes each step when
    /// its window is there; a step that opens a modal window lets the next steps run inside it.
    /// </summary>
    public static class UiDriver
    {
        public sealed record Step(Func<bool> When, Action Act);

        public static Step When(Func<bool> when, Action act) => new Step(when, act);

        /// <summary>Runs main until it closes; fails when the steps are not all taken within the time.</summary>
        public static void Run(Form main, params Step[] steps)
        {
            int next = 0;
            var deadline = DateTime.Now.AddSeconds(30);
            using var timer = new System.Windows.Forms.Timer { Interval = 50 };
            Exception? failure = null;
            int running = 0; // steps whose Act has begun and not returned
            timer.Tick += (_, _) =>
            {
                // A tick inside the loop of a dialog that is about to end waits: the main window is
                // closed only from its own loop, or Mono never ends Application.Run(main).
                if (running > 0 && !Application.OpenForms.Cast<Form>().Any(f => f.Modal && f.Visible))
                    return;
                if (next >= steps.Length || DateTime.Now > deadline || failure != null)
                {
                    foreach (var form in Application.OpenForms.Cast<Form>().Where(f => f != main).ToList())
                        form.Close();
                    if (running > 0) return;
                    timer.Stop();
                    if (!main.IsDisposed) main.Close();
                    return;
                }
                int mine = next;
                try
                {
                    if (!steps[mine].When()) return;
                    next++;
                    // Taken from the message loop rather than inside the tick, so that the timer
                    // goes on ticking in a modal window that the step opens.
                    main.BeginInvoke((Action)(() =>
                    {
                        running++;
                        try { steps[mine].Act(); }
                        catch (Exception e) { failure ??= e; }
                        finally { running--; }
                    }));
                }
                catch (Exception e)
                {
                    failure ??= e;
                }
            };
            timer.Start();
            Application.Run(main);
            if (failure != null)
                throw new Xunit.Sdk.XunitException("A step failed: " + failure);
            Assert.True(next >= steps.Length, $"Only {next} of {steps.Length} steps were taken.");
        }

        public static T? Open<T>() where T : Form => Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);

        public static Control Find(Control parent, string name) => parent.Controls.Find(name, true).Single();

        public static void Type(Control parent, string name, string text) => Find(parent, name).Text = text;

        public static void Click(Control parent, string name) => ((Button)Find(parent, name)).PerformClick();

        public static void ClickTool(Control parent, string name) =>
            parent.Controls.Find("bindingNavi", true).OfType<ToolStrip>().Single().Items[name]!.PerformClick();

        /// <summary>The rows of a window's grid dgMain, as its data source holds them.</summary>
        public static List<System.Data.DataRowView> GridRows(Control parent) =>
            ((DataGridView)Find(parent, "dgMain")).Rows.Cast<DataGridViewRow>().Select(r => (System.Data.DataRowView)r.DataBoundItem).ToList();

        /// <summary>The open file dialog (Mono's), if any.</summary>
        public static Form? FileDialog() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);

        /// <summary>Types the path into the open file dialog and confirms it.</summary>
        public static void AnswerFileDialog(string path)
        {
            var dialog = FileDialog()!;
            dialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
            dialog.Controls.OfType<Button>().Single(b => b.Text is "Open" or "Save").PerformClick();
        }

        public static string DataFile(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);

        /// <summary>The open message box, if any.</summary>
        public static Form? MessageBoxForm() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm" && f.Visible);

        public static string MessageText(Form box) =>
            (string)box.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic)!.GetValue(box);

        /// <summary>Answers the open message box with the button of that text (OK, Yes, No); returns its message.</summary>
        public static string Answer(string button)
        {
            var box = MessageBoxForm()!;
            string text = MessageText(box);
            box.Controls.OfType<Button>().Single(b => b.Text == button).PerformClick();
            return text;
        }

        public static void ClickMenu(Form form, params string[] path)
        {
            ToolStripItemCollection items = form.MainMenuStrip.Items;
            ToolStripMenuItem item = null!;
            foreach (string text in path)
            {
                item = items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
                items = item.DropDownItems;
            }
            item.PerformClick();
        }
    }
}
