/*
 * Opens the main window on the UI thread and clicks its Options, Help and toolbar items the way a
 * user does. A handler answers the dialogs, and the test then checks the alerts they showed, the
 * files and settings they left behind, and the title. Help and support are not opened for real.
 * The test names a file in an environment variable and polls for the line written there. Each test
 * restores the settings and files it changed, so the shared "Windows" collection runs the next
 * test from the same defaults.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Domino;
using Microsoft.Exchange.WebServices.Data;
using Office365Writer;
using Xunit;

namespace PrinoVex.ExchangeArchive.Tests
{
    /// <summary>
    /// The main window's Options and Help menus and toolbar: log, folder mapping, help, support, register,
    /// prerequisite, about and activation, clicked as the user clicks them.
    /// </summary>
    [Collection("Windows")]
    public class MenuTests
    {
        /// <summary>Starts the main window, answering every dialog with handler, and runs body on it.</summary>
        static List<string> WithMainWindow(Action<Form> handler, Action<MainForm> body)
        {
            // Every test here starts the window with the same impersonated user setting.
            Ui.SetAppSetting("ImpersonatedUserID", "admin@contoso.example");
            // Set inside the UI-thread delegate and returned after Ui.Run, so the caller gets the
            // alerts collected on that thread.
            List<string> alerts = null;
            Ui.Run(() =>
            {
                using (DialogAnswerer answerer = new DialogAnswerer(form => handler(form)))
                {
                    MainForm main = new MainForm();
                    main.Show();
                    // Lets the messages queued by the window's startup run before body. In the
                    // activation test, the Demo Version alert is first in the list.
                    Application.DoEvents();
                    body(main);
                    // Disposed inside the answerer's using block, so a dialog raised while closing
                    // is still answered. Alerts are read afterwards, so they include it.
                    main.Dispose();
                    alerts = answerer.Alerts;
                }
            });
            return alerts;
        }

        static void Click(MainForm main, string item)
        {
            Ui.Field<ToolStripItem>(main, item).PerformClick();
        }

        static string WaitForLine(string file)
        {
            // Polls at most 50 times at 100 ms, about 5 seconds. It returns null if the file never
            // appears, and Trim drops the trailing newline.
            for (int i = 0; i < 50 && !File.Exists(file); i++)
                Thread.Sleep(100);
            return File.Exists(file) ? File.ReadAllText(file).Trim() : null;
        }

        [Fact]
        public void CheckLogFileShowsTheLinesLog4netWrote()
        {
            // The program logs through log4net as configured in its .config; in this test host the
            // program's folder (Application.StartupPath) is not the folder log4net starts from.
            string log = Path.Combine(Application.StartupPath, "ErrorWarnings.log");
            // Loads log4net from the program's config. The single FileAppender is pointed at the
            // startup folder, and ActivateOptions is needed before the new File value takes
            // effect. Single throws if the config has no FileAppender, or more than one.
            log4net.Config.XmlConfigurator.Configure();
            log4net.Appender.FileAppender appender = log4net.LogManager.GetRepository().GetAppenders().OfType<log4net.Appender.FileAppender>().Single();
            appender.File = log;
            appender.ActivateOptions();
            // Writes through the program's own static logger. The expected text at the end shows
            // the layout puts the level, then the logger name, before the message.
            MainForm.m_objLogFile.Error("MainForm Class -> test :: a line for the log view");
            string shown = null;
            try
            {
                WithMainWindow(form =>
                {
                    // Only the log window is driven here: View fills txtLogView, whose text is
                    // kept for the assert, and the window is closed. Any other dialog gets OK.
                    if (form is FrmLog)
                    {
                        ((FrmLog)form).btnView.PerformClick();
                        shown = form.Controls.Find("txtLogView", true)[0].Text;
                        form.Close();
                    }
                    else
                        Ui.Click(form, "OK");
                }, main => Click(main, "checkLogFileToolStripMenuItem"));
            }
            finally
            {
                // ResetConfiguration closes the appenders and releases the log file, which
                // File.Delete needs.
                log4net.LogManager.ResetConfiguration();
                File.Delete(log);
            }
            Assert.Contains("ERROR MainForm class - MainForm Class -> test :: a line for the log view", shown);
        }

        [Fact]
        public void FolderMappingNamesTheExchangeFolderAMigrationFills()
        {
            string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            string server = Path.Combine(temp, "server"), nsf = Path.Combine(temp, "jdoe.nsf");
            Directory.CreateDirectory(server);
            // Two semicolon-separated account lines in the server folder; the first account is the
            // one authenticated below.
            File.WriteAllText(Path.Combine(server, "accounts.txt"), "admin@contoso.example;Secret1;yes\njdoe@contoso.example;Pw1;no\n");
            // An NSF with a single Inbox folder line, so getMailTable has exactly one folder to
            // map.
            File.WriteAllText(nsf, "folder ($Inbox)\n");
            Ui.SetAppSetting("ExchangeServerDirectory", server);
            try
            {
                WithMainWindow(form =>
                {
                    if (form is FolderMapping)
                    {
                        // Saving the mapping dialog writes the Inbox app setting that the next
                        // assert reads.
                        form.Controls.Find("txtInbox", true)[0].Text = "Posteingang";
                        ((Button)form.Controls.Find("btnSave", true)[0]).PerformClick();
                    }
                    else
                        Ui.Click(form, "OK");
                }, main => Click(main, "folderMappingToolStripMenuItem"));
                Assert.Equal("Posteingang", ConfigurationManager.AppSettings["Inbox"]);

                // The NSF → Office 365 migration of one file, as ExportToOffice365.export joins it.
                NotesSession session = new NotesSessionClass();
                // The Notes session is initialized with the first line of notes-id.txt from the
                // output folder.
                session.Initialize(File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DominoData", "notes-id.txt"))[0]);
                Office365Engine engine = new Office365Engine();
                ExchangeService service = engine.Authenticate("admin@contoso.example", "Secret1", null, true, "jdoe@contoso.example", Office365Engine.ExchangeServerVersion.EXCHANGE2010SP1);
                NsfToPstConversion conversion = new NsfToPstConversion(new ExportFilterOptions(), null, engine, "jdoe@contoso.example");
                // The calls follow the order in which the export joins them: object values first,
                // then the server database, then the mail table for the temp folder.
                conversion.passObjectValues(session, service, "jdoe", "jdoe@contoso.example", temp);
                conversion.m_serverDatabase = session.GetDatabase("", nsf, false);
                conversion.getMailTable(temp);

                string archive = Path.Combine(server, "jdoe@contoso.example", "ArchiveMsgFolderRoot");
                // The mailbox folder under ArchiveMsgFolderRoot takes the mapped name, and no
                // folder with the default name is created.
                Assert.True(Directory.Exists(Path.Combine(archive, "Posteingang")));
                Assert.False(Directory.Exists(Path.Combine(archive, "Inbox")));
            }
            finally
            {
                // Restores the default Inbox name and the default ExchangeServerDirectory, so
                // later tests see the standard mapping.
                Ui.SetAppSetting("Inbox", "Inbox");
                Ui.SetAppSetting("ExchangeServerDirectory", "ExchangeData");
                Directory.Delete(temp, true);
            }
        }

        [Fact]
        public void HelpOpensHelpPdfFromTheMenuTheToolbarAndTheWelcomePage()
        {
            string helpLog = Path.GetTempFileName();
            // GetTempFileName creates the file, so it is deleted at once; WaitForLine then sees
            // only what the help action writes.
            File.Delete(helpLog);
            Environment.SetEnvironmentVariable("HELP_LOG", helpLog);
            // The expected line is the full path of Help.pdf in the current directory.
            string expected = Path.Combine(Environment.CurrentDirectory, "Help.pdf");
            List<string> alerts = WithMainWindow(form => Ui.Click(form, "OK"), main =>
            {
                foreach (string item in new[] { "contentsToolStripMenuItem", "Helpbtn" })
                {
                    // The menu item and the toolbar button are tried in turn. The log is deleted
                    // after each one, so the next wait cannot pass on the earlier line.
                    Click(main, item);
                    Assert.Equal(expected, WaitForLine(helpLog));
                    File.Delete(helpLog);
                }
                LinkLabel link = Ui.AllControls(main).OfType<LinkLabel>().Single(l => l.Text == "Help");
                // OnLinkClicked is protected, so reflection raises the welcome page's Help link as
                // a click on its first link.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
            });
            // The welcome-page click is checked after the window has closed, as the last help
            // action.
            Assert.Equal(expected, WaitForLine(helpLog));
            File.Delete(helpLog);
            // None of the three routes may end in an alert about the help viewer.
            Assert.DoesNotContain(alerts, a => a.Contains("help viewer"));
        }

        [Fact]
        public void SupportRegisterPrerequisiteAboutAndARefusedActivation()
        {
            string browserLog = Path.GetTempFileName();
            File.Delete(browserLog);
            Environment.SetEnvironmentVariable("BROWSER_LOG", browserLog);
            // The component file lies beside the program (here the test host), as in the program's own folder.
            string dll = Path.Combine(Application.StartupPath, "Redemption.dll");
            // Copied beside the test host so that registration finds the component; it is deleted
            // after the window closes.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Redemption.dll"), dll, true);
            List<string> alerts = WithMainWindow(form =>
            {
                // Only a dialog with a txtKey box, the activation prompt, receives the key. Every
                // dialog is then closed with OK.
                Control[] key = form.Controls.Find("txtKey", true);
                if (key.Length > 0)
                    key[0].Text = "ABCDE-12345-FGHIJ";
                Ui.Click(form, "OK");
            }, main =>
            {
                Click(main, "Support");
                // Support opens this address in the browser, which the BROWSER_LOG file records.
                Assert.Equal("http://messenger.providesupport.com/messenger/support-desk.html", WaitForLine(browserLog));
                // Clicked in this order, the items produce the alerts in the expected array below.
                // That array opens with the Demo Version alert shown at startup.
                foreach (string item in new[] { "registerComponentToolStripMenuItem", "preRequisiteToolStripMenuItem1", "aboutUsToolStripMenuItem", "activateProductToolStripMenuItem" })
                    Click(main, item);
                // After the refused key, the title still names the demo version.
                Assert.Equal("PrinoVex Mail Migration 2010 v1.0 - Demo Version", main.Text);
            });
            File.Delete(dll);
            File.Delete(browserLog);
            Assert.Equal(new[]
            {
                "Demo Version allows only 5 NSF file or 5 Domino Server mailbox and 15 emails per folder to archive.",
                "Redemption API registered successfully.",
                "(1) .NSF File Access : Available\n(2) Lotus Notes Client : Installed\n(3) Lotus Notes Back-end Classes (NLSXBE) : Registered\n",
                "PrinoVex Mail Migration 2010\nVersion 1.0\nhttp://www.product-vendor.example",
                "The product key was refused by the licence server. The application stays in demo mode.",
            }, alerts);
            // A refused key leaves no ProductKey setting, and the program still reports the demo
            // version.
            Assert.Null(ConfigurationManager.AppSettings["ProductKey"]);
            Assert.False(PrinoVex.Gadgets.Util.IsFullVersion());
        }

        [Fact]
        public void RegisterComponentTellsWhenTheRegistrationFails()
        {
            // No component file beside the program (here the test host), so it cannot be registered.
            File.Delete(Path.Combine(Application.StartupPath, "Redemption.dll"));
            // Without the file, the only expected outcome is a failure alert, never the success
            // message.
            List<string> alerts = WithMainWindow(form => Ui.Click(form, "OK"), main => Click(main, "registerComponentToolStripMenuItem"));
            Assert.Contains(alerts, a => a.StartsWith("The component could not be registered"));
            Assert.DoesNotContain("Redemption API registered successfully.", alerts);
        }

        [Fact]
        public void ViewOnTheNsfGridReadsTheNsfOnceEachTimeItIsClicked()
        {
            string nsf = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DominoData", "sample.nsf");
            File.Delete(Path.Combine(Application.StartupPath, "Migration.xml"));
            // No Lotus Notes password is given, so each read of the NSF tells the user so once.
            List<string> alerts = WithMainWindow(form => Ui.Click(form, "OK"), main =>
            {
                Click(main, "toolStrpMigrationBtn");
                // The migration button puts the options page into pnlMainBody. The cast fails if a
                // different control comes first.
                OptionUsrControls options = (OptionUsrControls)main.pnlMainBody.Controls[0];
                Ui.Field<RadioButton>(options, "rbtnNsfToPst").Checked = true;
                Ui.Field<Button>(options, "btnNext").PerformClick();
                // Next replaces the options page with the bulk control for the NSF-to-PST choice.
                BulkMigrationUsrCntrl bulk = (BulkMigrationUsrCntrl)main.pnlMainBody.Controls[0];
                bulk.NSfGridView.Rows.Add(nsf);
                bulk.NSfGridView.Rows[0].Selected = true;
                System.ComponentModel.BackgroundWorker worker = Ui.Field<System.ComponentModel.BackgroundWorker>(bulk, "loadNSFThread");
                // View is clicked twice. After each click, messages are pumped until the loader
                // worker is idle and the page is enabled again, for at most 60 seconds.
                for (int i = 0; i < 2; i++)
                {
                    bulk.NsfContextMenu.Items.Cast<ToolStripItem>().Single(item => item.Text == "View").PerformClick();
                    System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                    while ((worker.IsBusy || !bulk.Enabled) && watch.Elapsed.TotalSeconds < 60)
                        Application.DoEvents();
                }
            });
            // Exactly two password alerts: one for each read, and none extra from the window
            // itself.
            Assert.Equal(2, alerts.Count(a => a.StartsWith("The Lotus Notes password is not correct")));
        }
    }
}
