using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TG_Hat.Tests {
    /// <summary>
    /// Drives the programs' forms as a user would: answers message boxes (recording their text)
    /// and hands other modal dialogs to OnDialog, while the test calls the forms' own handlers.
    /// </summary>
    public class Ui : IDisposable {
        const BindingFlags Any = BindingFlags.Instance | BindingFlags.Static | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly List<string> Messages = new List<string>();
        public DialogResult Answer = DialogResult.Yes;
        public Action<Form> OnDialog;
        readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 50 };

        public Ui() {
            timer.Tick += (s, e) => {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList()) {
                    if (f.GetType().Name == "MessageBoxForm") {
                        Messages.Add((string)Get<string>(f, "msgbox_text"));
                        f.DialogResult = Answer;
                    } else if (OnDialog != null) {
                        Action<Form> a = OnDialog;
                        OnDialog = null;
                        // Later, from the dialog's own loop: message boxes it shows are answered here.
                        f.BeginInvoke(a, f);
                    }
                }
            };
            timer.Start();
        }

        /// <summary>Closes every form the test left open (answering No to their questions).</summary>
        public void Dispose() {
            Answer = DialogResult.No;
            foreach (Form f in Application.OpenForms.Cast<Form>().ToList()) f.Close();
            Pump(100);
            timer.Dispose();
        }

        /// <summary>Asserts that a message box since the last Clear said this.</summary>
        public void Said(string text) {
            Assert.True(Messages.Any(m => m.Contains(text)), "no message box said: " + text + "\n" + string.Join("\n", Messages));
            Messages.Clear();
        }

        public string Message(int fromEnd = 1) {
            Assert.True(Messages.Count >= fromEnd, "no message box was shown");
            return Messages[Messages.Count - fromEnd];
        }

        public static void Pump(int ms = 200) {
            var sw = Stopwatch.StartNew();
            do { Application.DoEvents(); Thread.Sleep(10); } while (sw.ElapsedMilliseconds < ms);
        }

        public static void Until(Func<bool> cond, int ms = 10000) {
            var sw = Stopwatch.StartNew();
            while (!cond() && sw.ElapsedMilliseconds < ms) Pump(50);
            Assert.True(cond(), "condition not met in time");
        }

        /// <summary>Acts on the control through the X server as the user does, e.g. "click 3" or
        /// "key ctrl+c" (without a window manager X focus follows the pointer).</summary>
        public static void Xdo(Control ctl, string action) {
            ctl.Focus();
            var p = ctl.PointToScreen(new System.Drawing.Point(ctl.Width / 2, ctl.Height / 2));
            Process.Start("xdotool", "mousemove " + p.X + " " + p.Y + " " + action).WaitForExit();
            Pump(300);
        }

        /// <summary>Runs xdotool and returns what it printed, e.g. Xdotool("getwindowfocus").</summary>
        public static string Xdotool(string args) {
            var p = Process.Start(new ProcessStartInfo("xdotool", args) { UseShellExecute = false, RedirectStandardOutput = true });
            string s = p.StandardOutput.ReadToEnd().Trim();
            p.WaitForExit();
            return s;
        }

        public static T Get<T>(object o, string name) {
            for (Type t = o.GetType(); t != null; t = t.BaseType) {
                FieldInfo f = t.GetField(name, Any);
                if (f != null) return (T)f.GetValue(o);
            }
            throw new MissingFieldException(o.GetType().Name, name);
        }

        /// <summary>Calls a handler of the form, e.g. Call(frm, "btnSave_Click").</summary>
        public static object Call(object o, string name, params object[] args) {
            MethodInfo m = o.GetType().GetMethod(name, Any);
            if (args.Length == 0 && m.GetParameters().Length == 2) args = new object[] { o, EventArgs.Empty };
            try { return m.Invoke(o, args); } catch (TargetInvocationException ex) { System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(ex.InnerException).Throw(); throw; }
        }
    }
}
