using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalbeVex.Tests
{
    /// <summary>
    /// Runs the program's forms on one thread, as the program does, and answers its modal dialogs
    /// with steps queued beforehand: each step waits for an open form that matches, then acts on it.
    /// </summary>
    internal static class Ui
    {
        private static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
        private static readonly Queue<KeyValuePair<Func<Form, bool>, Action<Form>>> Steps = new Queue<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        private static DateTime _lastStep;
        private static string _forced;
        private static Control _invoker;

        private static readonly ManualResetEventSlim Started = new ManualResetEventSlim();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                _invoker = new Control();
                _invoker.CreateControl();
                System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) => Tick();
                timer.Start();
                Started.Set();
                foreach (Action action in Work.GetConsumingEnumerable()) action();
            }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// Starts Windows Forms on the UI thread. Call it before any other thread touches Windows
        /// Forms: Mono can deadlock when two threads start it at once.
        /// </summary>
        public static void Start()
        {
            Started.Wait();
        }

        /// <summary>Runs the action on the UI thread; afterwards every form it left open is closed.</summary>
        public static void Run(Action action)
        {
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            Work.Add(() =>
            {
                _lastStep = DateTime.Now;
                _forced = null;
                try
                {
                    action();
                    if (Steps.Count > 0) throw new Exception("A dialog step was never reached.");
                    if (_forced != null) throw new Exception("No step answered the dialog " + _forced);
                }
                catch (Exception e) { error = e; }
                try
                {
                    Steps.Clear();
                    foreach (Form form in Application.OpenForms.Cast<Form>().ToList()) form.Dispose();
                    // Takes the quit that Application.Exit leaves, so that the next modal loop runs.
                    Application.DoEvents();
                }
                catch (Exception e) { error = error ?? e; }
                done.Set();
            });
            if (!done.Wait(TimeSpan.FromSeconds(60))) throw new TimeoutException("The UI thread did not finish.");
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>Queues a step: when a visible form satisfies match, act runs on it.</summary>
        public static void When<T>(Func<T, bool> match, Action<T> act) where T : Form
        {
            Steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f is T && match((T)f), f => act((T)f)));
        }

        public static void When<T>(Action<T> act) where T : Form
        {
            When<T>(f => true, act);
        }

        /// <summary>Answers the next message box with the button of that text and hands on its text.</summary>
        public static void Answer(string button, Action<string> text = null)
        {
            Steps.Enqueue(new KeyValuePair<Func<Form, bool>, Action<Form>>(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                text?.Invoke((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                Click(f, button);
            }));
        }

        private static void Tick()
        {
            if (Steps.Count > 0)
            {
                Form form = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && Steps.Peek().Key(f));
                if (form == null) return;
                Action<Form> act = Steps.Dequeue().Value;
                _lastStep = DateTime.Now;
                // Run outside the tick, so that the timer goes on inside a dialog that act opens.
                _invoker.BeginInvoke(act, form);
            }
            else if (DateTime.Now - _lastStep > TimeSpan.FromSeconds(15))
            {
                // A dialog that no step answers would hold the thread: close it, and fail the test.
                _lastStep = DateTime.Now;
                Form open = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (open == null) return;
                _forced = open.Text;
                open.Close();
            }
        }

        /// <summary>Pumps messages until the condition holds.</summary>
        public static void Until(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                if (DateTime.Now > end) throw new TimeoutException("The condition was not met.");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        public static IEnumerable<T> All<T>(Control root) where T : Control
        {
            foreach (Control child in root.Controls)
            {
                if (child is T) yield return (T)child;
                foreach (T inner in All<T>(child)) yield return inner;
            }
        }

        public static T Find<T>(Control root, Func<T, bool> match = null) where T : Control
        {
            T found = All<T>(root).FirstOrDefault(c => match == null || match(c));
            Assert.True(found != null, "No " + typeof(T).Name + " found in " + root.Name);
            return found;
        }

        /// <summary>Clicks the button that shows this text.</summary>
        public static void Click(Control root, string text)
        {
            Find<Button>(root, b => b.Text.Replace("&", string.Empty) == text).PerformClick();
        }

        /// <summary>A private field of the program's form or control, as its designer code names it.</summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        public static void KeyDown(Control control, Keys key)
        {
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }

        /// <summary>Types the text into that column's filter cell and presses Enter there, as a user does.</summary>
        public static void Filter(DataGridView grid, int column, string text)
        {
            grid.CurrentCell = grid.Rows[0].Cells[column];
            grid.BeginEdit(true);
            grid.EditingControl.Text = text;
            Message enter = Message.Create(grid.EditingControl.Handle, 0x100, (IntPtr)Keys.Enter, IntPtr.Zero);
            grid.EditingControl.PreProcessMessage(ref enter);
        }

        /// <summary>The rows of a grid as the user sees them, once it has handled its messages: the filter row left out, one array of cell texts a row.</summary>
        public static List<string[]> Rows(DataGridView grid)
        {
            Application.DoEvents();
            return grid.Rows.Cast<DataGridViewRow>().Where(r => r.DefaultCellStyle.BackColor != System.Drawing.Color.LightYellow)
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.FormattedValue)).ToArray()).ToList();
        }

        /// <summary>Clicks the cell in that grid column whose header is given, on the data row with that index.</summary>
        public static void ClickCell(DataGridView grid, int column, int dataRow, bool twice = false)
        {
            int dataRows = Rows(grid).Count;
            int row = grid.Rows.Count - dataRows + dataRow;
            string handler = twice ? "OnCellDoubleClick" : "OnCellContentClick";
            typeof(DataGridView).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(grid, new object[] { new DataGridViewCellEventArgs(column, row) });
        }
    }
}
