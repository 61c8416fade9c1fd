using System;
using System.Threading;
using System.Windows.Forms;

namespace checkCIF_DFT.Tests
{
    /// <summary>
    /// Runs a body with the main window shown, on an STA thread of its own, as Program.Main joins
    /// the window and AppManager (the window's Load initialises the manager).
    /// </summary>
    internal static class Ui
    {
        public static void WithMainForm(Action<MainForm, AppManager> body)
        {
            Exception error = null;
            var thread = new Thread(() =>
            {
                try
                {
                    Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;
                    var manager = new AppManager();
                    manager.UseTransientConfiguration(new Configuration());
                    using (var form = new MainForm(manager))
                    {
                        form.Show();
                        Application.DoEvents();
                        body(form, manager);
                        form.Close();
                    }
                }
                catch (Exception ex)
                {
                    error = ex;
                }
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            thread.Join();
            if (error != null) throw new Exception(error.Message, error);
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }
    }
}
