using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using Timer = System.Windows.Forms.Timer;

namespace MesClient.Tests
{
    /// <summary>
    /// Window tests (Xvfb). Under Mono one X11 event loop serves the whole process, so a dialog left open blocks the
    /// windows of every later test: each test's dialogs are answered while it runs and closed before its form goes away.
    /// </summary>
    public static class StaWindows
    {
        /// <summary>How long a test waits for what another thread or the window does, as long as a slow machine needs.</summary>
        public static readonly TimeSpan Patience = TimeSpan.FromMinutes(3);

        /// <summary>
        /// Runs body on an STA thread with the form that open makes (or null); a timer there hands each dialog of the
        /// process, once, to answer, on the dialog's own thread. However body ends, the dialogs still open are closed
        /// before the form is disposed; a body that hangs fails the test with its dialogs closed.
        /// </summary>
        public static void Run(Func<Form> open, Action<Form> body, Action<Form> answer)
        {
            Exception err = null;
            Form form = null;
            Thread t = new Thread(() =>
            {
                HashSet<Form> answered = new HashSet<Form>();
                try
                {
                    using (Timer w = new Timer { Interval = 100 })
                    {
                        w.Tick += (s, e) =>
                        {
                            foreach (Form d in Dialogs(form).Where(answered.Add))
                            {
                                if (d.InvokeRequired) d.Invoke((Action)(() => answer(d)));
                                else answer(d);
                            }
                        };
                        w.Start();
                        using (form = open())
                        {
                            try { body(form); }
                            finally
                            {
                                CloseDialogs(form);
                                WaitUntil(() => Dialogs(form).Length == 0);
                            }
                        }
                    }
                }
                catch (Exception e) { err = e; }
            });
            t.SetApartmentState(ApartmentState.STA);
            t.Start();
            if (!t.Join(Patience + Patience))
            {
                CloseDialogs(form);
                t.Join(Patience);
                Assert.Fail("timed out" + (err == null ? "" : ": " + err));
            }
            if (err != null) throw new Exception(err.ToString());
        }

        /// <summary>Pumps this thread's messages until done, at most Patience; says whether it is done.</summary>
        public static bool WaitUntil(Func<bool> done)
        {
            DateTime end = DateTime.Now + Patience;
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return done();
        }

        /// <summary>A message box's text; null for any other form.</summary>
        public static string BoxText(Form d)
        {
            return d.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(d) as string;
        }

        // The visible forms of the process but the test's own.
        static Form[] Dialogs(Form form)
        {
            try
            {
                return Application.OpenForms.Cast<Form>().Where(d => d != form && d.Visible).ToArray();
            }
            catch (InvalidOperationException)
            {
                return new Form[0]; // another thread opened or closed one meanwhile: next time
            }
        }

        static void CloseDialogs(Form form)
        {
            foreach (Form d in Dialogs(form))
            {
                d.BeginInvoke((Action)(() => d.Close()));
            }
        }
    }
}
