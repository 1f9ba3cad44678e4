using System;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using LicenceServer;

namespace PrinoVex.Gadgets
{
    public enum Choice { OK, YESNO }

    public enum IconType { INFORMATION, ERROR, QUESTION }

    /// <summary>
    /// What the program needs on this machine: (1) access to the NSF files, (2) the Lotus Notes client,
    /// (3) the Notes back-end classes.
    /// </summary>
    public class Requisite
    {
        public bool AccessToFileSystem { get; set; }
        public bool LotusNotes { get; set; }
        public bool NLSXBE { get; set; }
    }

    /// <summary>
    /// Shared dialogs and checks of the program: alerts, prerequisites, licence and about box.
    /// </summary>
    public static class Util
    {
        public static DialogResult ShowAlert(string company, string title, string message, Choice choice, IconType icon)
        {
            MessageBoxButtons buttons = choice == Choice.YESNO ? MessageBoxButtons.YesNo : MessageBoxButtons.OK;
            MessageBoxIcon boxIcon = icon == IconType.ERROR ? MessageBoxIcon.Error : icon == IconType.QUESTION ? MessageBoxIcon.Question : MessageBoxIcon.Information;
            return MessageBox.Show(message, title, buttons, boxIcon);
        }

        public static DialogResult ShowAlert(string title, string message)
        {
            return MessageBox.Show(message, title, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// True only when the product key saved in the program's .config is accepted by the licence server.
        /// </summary>
        public static bool IsFullVersion()
        {
            string key = ConfigurationManager.AppSettings["ProductKey"];
            return !string.IsNullOrEmpty(key) && LicenceServerClient.Validate(Application.ProductName, key);
        }

        /// <summary>
        /// Asks for a product key and hands it to the licence server; an accepted key is saved in the .config.
        /// </summary>
        public static void ActivateProduct(string appName)
        {
            string key = AskText(appName, "Enter the product key:");
            if (key == null)
            {
                return;
            }
            if (key.Trim() != "" && LicenceServerClient.Validate(appName, key.Trim()))
            {
                Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                config.AppSettings.Settings.Remove("ProductKey");
                config.AppSettings.Settings.Add("ProductKey", key.Trim());
                config.Save(ConfigurationSaveMode.Modified);
                RefreshAppSettings();
                ShowAlert(appName, "The product is activated. Please restart the application.");
            }
            else
            {
                ShowAlert("", appName, "The product key was refused by the licence server. The application stays in demo mode.", Choice.OK, IconType.ERROR);
            }
        }

        /// <summary>
        /// Checks what the program needs. At start (checkOnce) only a missing part is told; from the menu the whole result is shown.
        /// </summary>
        public static void CheckPrerequisite(Requisite requisite, bool checkOnce)
        {
            string result = "";
            bool missing = false;
            if (requisite.AccessToFileSystem)
            {
                bool ok = CanWrite(Application.StartupPath);
                missing |= !ok;
                result += "(1) .NSF File Access : " + (ok ? "Available" : "Not available") + Environment.NewLine;
            }
            if (requisite.LotusNotes || requisite.NLSXBE)
            {
                bool ok = NotesClassesAvailable();
                missing |= !ok;
                if (requisite.LotusNotes)
                    result += "(2) Lotus Notes Client : " + (ok ? "Installed" : "Not installed") + Environment.NewLine;
                if (requisite.NLSXBE)
                    result += "(3) Lotus Notes Back-end Classes (NLSXBE) : " + (ok ? "Registered" : "Not registered") + Environment.NewLine;
            }
            if (missing || !checkOnce)
            {
                ShowAlert("", "Prerequisite Check", result, Choice.OK, missing ? IconType.ERROR : IconType.INFORMATION);
            }
        }

        public static void ShowAboutUs(string appName, string appVersion, string url)
        {
            ShowAlert("", "About " + appName, appName + Environment.NewLine + "Version " + appVersion + Environment.NewLine + url, Choice.OK, IconType.INFORMATION);
        }

        /// <summary>
        /// Ends every process with the given name; the current process last.
        /// </summary>
        public static void FindAndKillProcess(string processName)
        {
            Process current = Process.GetCurrentProcess();
            foreach (Process process in Process.GetProcessesByName(processName))
            {
                if (process.Id != current.Id)
                {
                    process.Kill();
                }
            }
            current.Kill();
        }

        /// <summary>
        /// Makes settings saved into the .config visible to ConfigurationManager.AppSettings. Mono's RefreshSection
        /// keeps the copy it read first, so its cached configuration is dropped as well.
        /// </summary>
        public static void RefreshAppSettings()
        {
            ConfigurationManager.RefreshSection("appSettings");
            FieldInfo systemField = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            object system = systemField == null ? null : systemField.GetValue(null);
            FieldInfo cached = system == null ? null : system.GetType().GetField("cfg", BindingFlags.Instance | BindingFlags.NonPublic);
            if (cached != null)
            {
                cached.SetValue(system, null);
            }
        }

        private static bool CanWrite(string folder)
        {
            try
            {
                string probe = Path.Combine(folder, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(probe, "");
                File.Delete(probe);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool NotesClassesAvailable()
        {
            try
            {
                new Domino.NotesSession();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Asks for a password (the typed text is masked); null when cancelled.
        /// </summary>
        public static string AskPassword(string title, string prompt)
        {
            return AskText(title, prompt, true);
        }

        private static string AskText(string title, string prompt, bool password = false)
        {
            using (Form form = new Form())
            {
                Label label = new Label() { Text = prompt, Left = 12, Top = 12, Width = 320 };
                TextBox textBox = new TextBox() { Name = "txtKey", Left = 12, Top = 36, Width = 320, UseSystemPasswordChar = password };
                Button ok = new Button() { Text = "OK", Left = 176, Top = 68, DialogResult = DialogResult.OK };
                Button cancel = new Button() { Text = "Cancel", Left = 257, Top = 68, DialogResult = DialogResult.Cancel };
                form.Text = title;
                form.ClientSize = new Size(344, 104);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterParent;
                form.MaximizeBox = false;
                form.MinimizeBox = false;
                form.Controls.AddRange(new Control[] { label, textBox, ok, cancel });
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                return form.ShowDialog() == DialogResult.OK ? textBox.Text : null;
            }
        }
    }
}
