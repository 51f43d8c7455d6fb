using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Microsoft.Win32;

namespace RMMScanningTool.Tests
{
    /// <summary>
    /// Runs IPScanner's forms in the test process, all on one UI thread (xvfb-run gives the
    /// display), and reaches their private handlers and controls the way a click would.
    /// </summary>
    static class Ui
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static Ui()
        {
            var thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) { action(); } });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action action)
        {
            Exception error = null;
            var done = new ManualResetEventSlim();
            work.Add(() =>
            {
                try { action(); }
                catch (Exception ex) { error = ex; }
                finally { done.Set(); }
            });
            done.Wait();
            if (error != null) { throw new Exception("On the UI thread: " + error.Message, error); }
        }

        /// <summary>Lets the forms handle what is queued (loads, paints, timers).</summary>
        public static void Pump(int milliseconds = 200)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (DateTime.Now < end) { Application.DoEvents(); Thread.Sleep(10); }
        }

        /// <summary>Pumps until the condition holds; false when the time ran out.</summary>
        public static bool PumpUntil(Func<bool> condition, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) { return false; }
                Pump(100);
            }
            return true;
        }

        public static T Get<T>(object target, string field)
        {
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(target, args);
        }

        public static void Click(object form, string handler, object sender = null)
        {
            Call(form, handler, sender, EventArgs.Empty);
        }

        /// <summary>A mouse click on a grid cell: the grid raises its CellClick as for the user's.</summary>
        public static void ClickCell(Telerik.WinControls.UI.RadGridView grid, int row, int column)
        {
            DataGridView cells = grid.Controls.OfType<DataGridView>().Single();
            Call(cells, "OnCellClick", new DataGridViewCellEventArgs(column, row));
        }

        /// <summary>Acts once on the first form of the type that shows (a modal dialog).</summary>
        public static IDisposable WhenShown<TForm>(Action<TForm> act, Func<TForm, bool> which = null) where TForm : Form
        {
            var timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                TForm form = Application.OpenForms.OfType<TForm>().FirstOrDefault(f => f.Visible && (which == null || which(f)));
                if (form == null) { return; }
                timer.Stop();
                act(form);
            };
            timer.Start();
            return timer;
        }
    }

    /// <summary>
    /// Answers the message boxes shown while it is in use, in order, and keeps their texts.
    /// Answers run out to OK.
    /// </summary>
    sealed class MessageBoxes : IDisposable
    {
        readonly Queue<DialogResult> answers;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        public readonly List<string> Texts = new List<string>();

        public MessageBoxes(params DialogResult[] answers)
        {
            this.answers = new Queue<DialogResult>(answers);
            timer.Tick += Answer;
            timer.Start();
        }

        void Answer(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
            {
                FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                if (text != null && form.Visible && form.DialogResult == DialogResult.None)
                {
                    Texts.Add((string)text.GetValue(form));
                    form.DialogResult = answers.Count > 0 ? answers.Dequeue() : DialogResult.OK;
                }
            }
        }

        public void Dispose()
        {
            timer.Stop();
            timer.Dispose();
        }
    }

    /// <summary>
    /// The RMM agent's registration as the agent stand-in makes it (stubs/agent), with an install
    /// folder of the test's own and a portal address where nothing listens.
    /// </summary>
    sealed class AgentRegistration : IDisposable
    {
        static readonly string[] Keys = { @"Software\SOLRERA", @"Software\wow6432node\SOLRERA", @"Software\SAAZOD", @"Software\wow6432node\SAAZOD" };
        public readonly string Folder = AppRunner.NewWorkFolder();

        public AgentRegistration(string portalUrl = "http://127.0.0.1:9")
        {
            Directory.CreateDirectory(Path.Combine(Folder, "Configuration"));
            File.WriteAllText(Path.Combine(Folder, "Configuration", "zScriptDNS.ini"), "[wpRMMIPScannerTool]\r\nURL=" + portalUrl + "\r\n");
            File.WriteAllText(Path.Combine(Folder, "Configuration", "SYMELIAScheduler.ini"), "");
            foreach (string name in Keys)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(name))
                {
                    key.SetValue("INSTALLATIONPATH", Folder);
                    key.SetValue("REGID", "1001");
                    key.SetValue("SITEID", "2001");
                    key.SetValue("MEMBERID", "3001");
                    key.SetValue("GUID", "6F1C2A9E-3B7D-4C55-8E21-0A9B7C6D5E41");
                    key.SetValue("TYPE", "DPMA");
                    key.SetValue("DISPLAYVERSION", "5.0.1");
                    key.Flush();
                }
            }
        }

        public static void Remove()
        {
            foreach (string name in Keys) { Registry.LocalMachine.DeleteSubKeyTree(name, false); }
        }

        public void Dispose()
        {
            Remove();
        }
    }
}
