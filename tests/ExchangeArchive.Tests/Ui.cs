using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive.Tests
{
    /// <summary>
    /// Runs a test's window work on one STA thread and answers the dialogs the program opens on it.
    /// </summary>
    static class Ui
    {
        // All window work runs on one STA thread, as in the program: Mono's WinForms posts completions
        // (BackgroundWorker, Invoke) to the first thread that made a window.
        static readonly System.Collections.Concurrent.BlockingCollection<Action> s_work = new System.Collections.Concurrent.BlockingCollection<Action>();

        static Ui()
        {
            Thread thread = new Thread(() =>
            {
                foreach (Action work in s_work.GetConsumingEnumerable())
                    work();
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Run(Action body)
        {
            Exception error = null;
            bool hung = false;
            ManualResetEventSlim done = new ManualResetEventSlim();
            s_work.Add(() =>
            {
                // Work that has not ended in 3 minutes has its dialogs cancelled (again each second), so that it
                // fails by itself and the window thread goes on with the next test.
                System.Windows.Forms.Timer watchdog = new System.Windows.Forms.Timer { Interval = 180000 };
                watchdog.Tick += (s, e) =>
                {
                    hung = true;
                    watchdog.Interval = 1000;
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                        form.DialogResult = DialogResult.Cancel;
                };
                watchdog.Start();
                List<Form> before = Application.OpenForms.Cast<Form>().ToList();
                try { body(); }
                catch (Exception ex) { error = ex; }
                finally
                {
                    watchdog.Dispose();
                    // Windows a failed test left open are hidden, so that the next test does not find them.
                    if (error != null || hung)
                        foreach (Form form in Application.OpenForms.Cast<Form>().Except(before).ToList())
                            form.Hide();
                    done.Set();
                }
            });
            Assert(done.Wait(TimeSpan.FromMinutes(4)) && !hung, "the window work did not end");
            if (error != null)
                throw new Exception("window work failed", error);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>The text of a message box shown by the program.</summary>
        public static string AlertText(Form form)
        {
            FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
            return text == null ? null : (string)text.GetValue(form);
        }

        /// <summary>Clicks the button with the given text on a message box or dialog.</summary>
        public static void Click(Form form, string buttonText)
        {
            FieldInfo buttons = form.GetType().GetField("buttons", BindingFlags.Instance | BindingFlags.NonPublic);
            IEnumerable<Button> all = buttons != null ? ((Button[])buttons.GetValue(form)).Where(b => b != null)
                : AllControls(form).OfType<Button>();
            all.First(b => b.Text.Replace("&", "") == buttonText).PerformClick();
        }

        public static IEnumerable<Control> AllControls(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (Control grandChild in AllControls(child))
                    yield return grandChild;
            }
        }

        static readonly string Log = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ErrorWarnings.log");

        /// <summary>Where the program's log (log4net, as the program configures it) ends now.</summary>
        public static long LogEnd()
        {
            log4net.Config.XmlConfigurator.Configure();
            return File.Exists(Log) ? new FileInfo(Log).Length : 0;
        }

        /// <summary>What the program logged after the given end.</summary>
        public static string LogSince(long end)
        {
            using (FileStream stream = new FileStream(Log, FileMode.OpenOrCreate, FileAccess.Read, FileShare.ReadWrite))
            {
                stream.Position = end;
                return new StreamReader(stream).ReadToEnd();
            }
        }

        public static void SetAppSetting(string key, string value)
        {
            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            config.AppSettings.Settings[key].Value = value;
            config.Save(ConfigurationSaveMode.Modified);
            PrinoVex.Gadgets.Util.RefreshAppSettings();
        }

        static void Assert(bool condition, string message)
        {
            if (!condition) throw new TimeoutException(message);
        }
    }

    /// <summary>
    /// Answers every dialog and message box that opens while it lives: the handler gets each new one once
    /// and acts on it (fills it in, clicks a button). The alert texts seen are kept.
    /// </summary>
    sealed class DialogAnswerer : IDisposable
    {
        readonly System.Windows.Forms.Timer m_timer = new System.Windows.Forms.Timer { Interval = 100 };
        readonly HashSet<Form> m_seen = new HashSet<Form>();
        public readonly List<string> Alerts = new List<string>();
        public readonly List<string> Titles = new List<string>();

        public DialogAnswerer(Action<Form> handler)
        {
            m_timer.Tick += (s, e) =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (!form.Modal || !form.Visible || m_seen.Contains(form))
                        continue;
                    m_seen.Add(form);
                    Titles.Add(form.Text);
                    string alert = Ui.AlertText(form);
                    if (alert != null)
                        Alerts.Add(alert);
                    handler(form);
                }
            };
            m_timer.Start();
        }

        public void Dispose()
        {
            m_timer.Dispose();
        }
    }
}
