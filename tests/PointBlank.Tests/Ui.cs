using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PointBlank.Tests
{
    /// <summary>
    /// Runs test bodies on one UI thread with a message loop, and answers the dialogs they open
    /// the way a user would: a handler registered with When waits for the next open form it
    /// matches, then fills it in and presses its buttons.
    /// </summary>
    public static class Ui
    {
        static Control marshal;
        static System.Windows.Forms.Timer timer;
        static readonly List<KeyValuePair<Func<Form, bool>, Action<Form>>> handlers = new List<KeyValuePair<Func<Form, bool>, Action<Form>>>();
        static readonly HashSet<Form> handled = new HashSet<Form>();
        static Exception handlerError;

        public static void Run(Action action, int seconds = 40)
        {
            if (marshal == null)
            {
                ManualResetEvent ready = new ManualResetEvent(false);
                Thread t = new Thread(() =>
                {
                    marshal = new Control();
                    marshal.CreateControl();
                    timer = new System.Windows.Forms.Timer();
                    timer.Interval = 50;
                    timer.Tick += delegate { Answer(); };
                    timer.Start();
                    ready.Set();
                    Application.Run();
                });
                t.IsBackground = true;
                t.SetApartmentState(ApartmentState.STA);
                t.Start();
                ready.WaitOne();
            }

            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            marshal.BeginInvoke((MethodInvoker)delegate
            {
                handlers.Clear();
                handlerError = null;
                try { action(); } catch (Exception e) { error = e; }
                error = handlerError ?? error;
                done.Set();
            });
            if (!done.WaitOne(seconds * 1000))
            {
                // A dialog nobody answered: close every modal form so the UI thread comes back.
                string open = "";
                marshal.BeginInvoke((MethodInvoker)delegate
                {
                    foreach (Form f in new List<Form>(OpenForms()))
                    {
                        open += " [" + f.GetType().Name + ": " + f.Text + "]";
                        if (f.Modal) f.Close();
                    }
                });
                done.WaitOne(10000);
                throw new TimeoutException("The UI did not finish; open forms:" + open);
            }
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        static IEnumerable<Form> OpenForms()
        {
            foreach (Form f in Application.OpenForms)
                yield return f;
        }

        static void Answer()
        {
            if (handlers.Count == 0) return;
            foreach (Form f in new List<Form>(OpenForms()))
            {
                if (!f.Visible || handled.Contains(f)) continue;
                for (int i = 0; i < handlers.Count; i++)
                {
                    if (!handlers[i].Key(f)) continue;
                    Action<Form> act = handlers[i].Value;
                    handlers.RemoveAt(i);
                    handled.Add(f);
                    // Posted rather than run inside the tick, so that the timer keeps answering
                    // the dialogs that the handler itself opens.
                    marshal.BeginInvoke((MethodInvoker)delegate
                    {
                        try { act(f); }
                        catch (Exception e) { handlerError = handlerError ?? e; if (f.Modal) f.Close(); }
                    });
                    return;
                }
            }
        }

        /// <summary>Answers the next form of type T that opens.</summary>
        public static void When<T>(Action<T> act) where T : Form
        {
            When(f => f is T, f => act((T)f));
        }

        /// <summary>Answers the next form that match accepts.</summary>
        public static void When(Func<Form, bool> match, Action<Form> act)
        {
            handlers.Add(new KeyValuePair<Func<Form, bool>, Action<Form>>(match, act));
        }

        /// <summary>Answers the next message box with the named button and hands its text to seen.</summary>
        public static void WhenMessage(string button, Action<string> seen = null)
        {
            When(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                if (seen != null)
                    seen((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                Press(f, button);
            });
        }

        /// <summary>Clicks the button of a form, found by its text, once it is enabled.</summary>
        public static void Press(Control parent, string text)
        {
            Button b = Find<Button>(parent, c => c.Text == text);
            Assert.True(b != null, "no button " + text + " on " + parent.Text);
            b.PerformClick();
        }

        public static T Find<T>(Control parent, Func<T, bool> match) where T : Control
        {
            foreach (Control c in parent.Controls)
            {
                T t = c as T;
                if (t != null && match(t)) return t;
                T inner = Find(c, match);
                if (inner != null) return inner;
            }
            return null;
        }

        /// <summary>Presses keys on a window through the X server, as a user at the keyboard.</summary>
        public static void Keys(Form form, string keys)
        {
            form.Activate();
            Process.Start("xdotool", "windowfocus --sync " + form.Handle.ToInt64() + " key " + keys).WaitForExit();
            Wait(300);
        }

        /// <summary>Clicks a control and types into it through the X server, as a user would.</summary>
        public static void Type(Control control, string text)
        {
            System.Drawing.Point at = control.PointToScreen(new System.Drawing.Point(control.Width / 2, control.Height / 2));
            Process.Start("xdotool", "mousemove " + at.X + " " + at.Y + " click 1 sleep 0.3 type " + text).WaitForExit();
            Wait(300);
        }

        /// <summary>Pumps messages for the given time, so timers, paints and posted calls run.</summary>
        public static void Wait(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        public static T Field<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            try
            {
                return o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
                throw;
            }
        }

        public static void Click(object o, string name)
        {
            object c = Field<object>(o, name);
            if (c is MenuItem) ((MenuItem)c).PerformClick();
            else ((Button)c).PerformClick();
        }
    }
}
