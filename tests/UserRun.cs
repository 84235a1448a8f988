using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace DorriRel.Tests
{
    /// <summary>
    /// Plays the user of one updater run, in a process of its own so that the program folder is this
    /// one: DorriRel.Tests.exe REPORT ADDRESS CACHEFOLDER STEP... starts the update as Program does. A step
    /// named after a DialogResult answers the next message box; any other names the window's control
    /// to click. The REPORT file gets a line for each box, with the state label under it, and for each click,
    /// with the window's visibility.
    /// </summary>
    internal static class UserRun
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Console.SetOut(new StreamWriter(args[0]) { AutoFlush = true });
            var steps = new Queue<string>(args.Skip(3));
            var timer = new Timer { Interval = 100 };
            timer.Tick += (sender, e) => Step(steps);
            timer.Start();
            Program.Run(args[1], args[2]);
        }

        private static void Step(Queue<string> steps)
        {
            FormUpdate form = Application.OpenForms.OfType<FormUpdate>().FirstOrDefault();
            Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
            DialogResult answer;
            if (box != null)
            {
                string text = (string) box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                Console.WriteLine("{0} | {1}", form == null ? "" : form.Controls["labelState"].Text, text);
                box.DialogResult = (DialogResult) Enum.Parse(typeof(DialogResult), steps.Dequeue());
            }
            else if (form != null && steps.Count > 0 && !Enum.TryParse(steps.Peek(), out answer))
            {
                string name = steps.Dequeue();
                if (name == "notifyIcon1")
                {
                    object icon = typeof(FormUpdate).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                    typeof(NotifyIcon).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(icon, new object[] { EventArgs.Empty });
                }
                else
                {
                    ((Button) form.Controls[name]).PerformClick();
                }
                Console.WriteLine("{0} visible={1}", name, form.Visible);
            }
        }
    }
}
