/*
 * Tests the filter page and the runs it starts by driving MainForm as a user: Migration, an
 * option, the bulk page's Add NSF and Next, then Start on the filter page, and a wait for the
 * status report to finish. DialogAnswerer with Answer handles the file dialog by typing the NSF
 * path and answers message boxes with OK. Afterwards the outputs are checked: the PST read back
 * with Redemption, the .eml files of an archive folder, the PSTs made on resume, and the rows
 * ViewReportFrm shows. Migration.xml is deleted or written before each run that depends on it,
 * because Migration reads it to offer a resume.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Redemption;
using Xunit;

namespace PrinoVex.ExchangeArchive.Tests
{
    /// <summary>
    /// The filter page and what it starts: NSF to PST, resume of Migration.xml, View Report, and the bulk page's
    /// checks before it.
    /// </summary>
    [Collection("Windows")]
    public class FilterTests
    {
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DominoData");
        /// <summary>
        /// Migration.xml sits beside the program; when it exists, Migration offers to resume, and a
        /// finished run removes it.
        /// </summary>
        static readonly string MigrationXml = Path.Combine(Application.StartupPath, "Migration.xml");

        /// <summary>Answers the program's file dialog with a path, the message boxes with OK.</summary>
        static Action<Form> Answer(Func<string> file)
        {
            return form =>
            {
                // A file dialog's form keeps its CommonDialog in a private owner field; a form
                // without one is handled as a message box.
                System.Reflection.FieldInfo field = form.GetType().GetField("owner", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
                CommonDialog owner = field == null ? null : field.GetValue(form) as CommonDialog;
                if (owner == null)
                {
                    // Only forms with alert text get OK, so other windows are left open.
                    if (Ui.AlertText(form) != null)
                        Ui.Click(form, "OK");
                }
                else
                {
                    // As a user would: type the file's folder and open it first, since Mono's dialog may start in a
                    // folder that is gone (the last one used, or a missing ~/Desktop) and refuses any file there.
                    ComboBox name = (ComboBox)typeof(FileDialog).GetField("fileNameComboBox", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(owner);
                    // file() is called each time it is used, so the path is read when the dialog
                    // appears rather than when Answer is built.
                    name.Text = Path.GetDirectoryName(file());
                    Ui.Click(form, "Open");
                    name.Text = file();
                    Ui.Click(form, "Open");
                }
            };
        }

        static MainForm StartMain(string notesPassword)
        {
            // The impersonation settings are written before MainForm is made; the Notes password
            // is set on its configure details after the form is shown and its pending events have
            // run.
            Ui.SetAppSetting("ImpersonatedUserID", "admin@example.com");
            Ui.SetAppSetting("ImpersonatedUserPassword", "Secret1");
            MainForm main = new MainForm();
            main.Show();
            Application.DoEvents();
            main.m_objConfigureDtls.m_strNotesPassword = notesPassword;
            return main;
        }

        static T Page<T>(MainForm main) where T : Control
        {
            // The body panel must hold exactly one page, the one the last click opened.
            return (T)main.pnlMainBody.Controls.Cast<Control>().Single();
        }

        static StatusReport WaitForReport()
        {
            // Takes the one visible report; Single throws if none or more than one is visible.
            StatusReport report = Application.OpenForms.OfType<StatusReport>().Single(r => r.Visible);
            DateTime end = DateTime.Now.AddMinutes(2);
            while (!report.btnOk.Enabled && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // Fails with a message after two minutes instead of hanging when OK never enables.
            Assert.True(report.btnOk.Enabled, "the migration did not end");
            return report;
        }

        static string TempFolder()
        {
            // Each call makes a new, uniquely named folder under temp, so files from other runs do
            // not get in the way.
            string folder = Path.Combine(Path.GetTempPath(), "filter-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        [Fact]
        public void NsfToPstThroughTheFilterPageWritesThePstAndReportsTheCounts()
        {
            File.Delete(MigrationXml);
            string dest = TempFolder();
            // An existing sample.pst is kept, so the new PST must take the name sample(1).pst that
            // is opened below.
            File.WriteAllText(Path.Combine(dest, "sample.pst"), "an older PST stays");
            string nsf = Path.Combine(Data, "sample.nsf");
            // Marks the end of the log so that only this run's entries are searched afterwards.
            long logEnd = Ui.LogEnd();
            Ui.Run(() =>
            {
                using (DialogAnswerer answerer = new DialogAnswerer(Answer(() => nsf)))
                {
                    // Starts with a wrong Notes password so that Start is refused for the session.
                    MainForm main = StartMain("wrong password");
                    main.toolStrpMigrationBtn.PerformClick();
                    OptionUsrControls options = Page<OptionUsrControls>(main);
                    Ui.Field<RadioButton>(options, "rbtnNsfToPst").Checked = true;
                    Ui.Field<Button>(options, "btnNext").PerformClick();
                    BulkMigrationUsrCntrl bulk = Page<BulkMigrationUsrCntrl>(main);
                    Ui.Field<Button>(bulk, "AddNsf_btn").PerformClick();
                    Ui.Field<Button>(bulk, "ExportToPst_btn").PerformClick();
                    FilterUsrCntrl filter = Page<FilterUsrCntrl>(main);

                    // Start refuses a missing destination and a Notes session that does not open.
                    filter.btnStart.PerformClick();
                    // The first Start had no destination; the second has one but the wrong
                    // password, so both alerts appear and no report is shown.
                    filter.txtDestination.Text = dest;
                    filter.btnStart.PerformClick();
                    Assert.Contains("Please select the destination folder of the PST files.", answerer.Alerts);
                    Assert.Contains(answerer.Alerts, a => a.StartsWith("Unable to open the Lotus Notes session."));
                    Assert.DoesNotContain(Application.OpenForms.OfType<StatusReport>(), r => r.Visible);

                    // The Notes password is read from the first line of notes-id.txt.
                    main.m_objConfigureDtls.m_strNotesPassword = File.ReadAllLines(Path.Combine(Data, "notes-id.txt"))[0];
                    filter.btnStart.PerformClick();
                    StatusReport report = WaitForReport();
                    Assert.Equal(0, report.grdvwCurrent.Rows.Count);
                    DataGridViewRow done = report.grdvwComplete.Rows[0];
                    // Name then four counts, the same row the Exchange test gets for this file.
                    Assert.Equal(new object[] { "sample", "11", "3", "3", "2" }, done.Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray());
                    // removeRowStatus must not appear in the log written during this run.
                    Assert.DoesNotContain("removeRowStatus", Ui.LogSince(logEnd));
                    Assert.True(main.m_bIsCompleted);
                    Assert.True(main.checkLogFileToolStripMenuItem.Enabled);
                    // A finished run marks MainForm completed, enables the log menu and deletes
                    // Migration.xml.
                    Assert.False(File.Exists(MigrationXml));
                    report.btnOk.PerformClick();
                    main.Close();
                }
            });

            RDOSession session = new RDOSession();
            RDOPstStore store = session.LogonPstStore(Path.Combine(dest, "sample(1).pst"));
            // Walks a backslash path from the PST's IPM root one folder at a time, so
            // Projects\2010 goes to Projects, then to 2010.
            Func<string, RDOFolder> folder = path => path.Split('\\').Aggregate(store.IPMRootFolder, (f, name) => f.Folders.Item(name));
            // Item counts per folder, in the order the folder names are listed.
            Assert.Equal(new[] { 3, 2, 1, 1, 1, 1, 2, 3, 3, 2 }, new[] { "Inbox", "Sent Items", "Drafts", "Deleted Items", "Junk E-mail", "Projects", "Projects\\2010", "Contacts", "Calendar", "Tasks" }.Select(f => folder(f).Items.Count).ToArray());
            RDOMail budget = folder("Inbox").Items.Single(m => m.Subject == "Budget 2010 draft");
            Assert.Equal("budget-2010.txt", budget.Attachments.Single().FileName);
            Assert.Contains("jane.doe@example.com", budget.To);
            // On Outlook's importance scale (0 low, 1 normal, 2 high) the budget mail is high.
            Assert.Equal(2, budget.Importance);
            Assert.Contains(folder("Calendar").Items.Cast<RDOAppointmentItem>(), a => a.Subject == "Weekly team meeting" && a.IsRecurring);
        }

        [Fact]
        public void NsfToOffice365KeepsTheMailOfTheDateRangesFirstAndLastDays()
        {
            // The target mailbox's archive is removed first so that only this run's sent mails are
            // counted.
            string archive = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExchangeData", "jane.doe@example.com");
            if (Directory.Exists(archive))
                Directory.Delete(archive, true);
            File.Delete(MigrationXml);
            string nsf = Path.Combine(Data, "sample.nsf");
            Ui.Run(() =>
            {
                using (new DialogAnswerer(Answer(() => nsf)))
                {
                    MainForm main = StartMain(File.ReadAllLines(Path.Combine(Data, "notes-id.txt"))[0]);
                    main.toolStrpMigrationBtn.PerformClick();
                    OptionUsrControls options = Page<OptionUsrControls>(main);
                    Ui.Field<RadioButton>(options, "rbtnNsfToExchangeOnline").Checked = true;
                    Ui.Field<Button>(options, "btnNext").PerformClick();
                    BulkMigrationUsrCntrl bulk = Page<BulkMigrationUsrCntrl>(main);
                    Ui.Field<Button>(bulk, "AddNsf_btn").PerformClick();
                    // Column 2 takes the Office 365 user ID; the cell is made current and end-edit
                    // raised so the grid checks the typed value.
                    bulk.NSfGridView.CurrentCell = bulk.NSfGridView.Rows[0].Cells[2];
                    bulk.NSfGridView.Rows[0].Cells[2].Value = "jdoe";
                    typeof(DataGridView).GetMethod("OnCellEndEdit", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                        .Invoke(bulk.NSfGridView, new object[] { new DataGridViewCellEventArgs(2, 0) });
                    Ui.Field<Button>(bulk, "ExportToPst_btn").PerformClick();
                    FilterUsrCntrl filter = Page<FilterUsrCntrl>(main);

                    // The Sent mails are dated 17 and 19 March.
                    filter.chkMailInterval.Checked = true;
                    // Both ends of the range fall on the days of the sent mails, so both mails
                    // come through only if the first and last days are included.
                    filter.dtpMailFrom.Value = new DateTime(2010, 3, 17);
                    filter.dtpMailTo.Value = new DateTime(2010, 3, 19);
                    filter.btnStart.PerformClick();
                    WaitForReport().btnOk.PerformClick();
                    main.Close();
                }
            });
            // Two sent mails in the archive show that both boundary days were kept.
            Assert.Equal(2, Directory.GetFiles(Path.Combine(archive, "ArchiveMsgFolderRoot", "Sent Items"), "*.eml").Length);
        }

        [Fact]
        public void ResumeMigratesOnlyThePendingEntriesOfMigrationXml()
        {
            string dest = TempFolder();
            // Two copies of one NSF, marked Done and Pending in a Migration.xml written here.
            string done = Path.Combine(dest, "done.nsf"), pending = Path.Combine(dest, "pending.nsf");
            File.Copy(Path.Combine(Data, "archive-2009.nsf"), done);
            File.Copy(Path.Combine(Data, "archive-2009.nsf"), pending);
            File.WriteAllText(MigrationXml, "<Migrator Type=\"NsfToPst\"><NSF Path=\"" + done + "\" ExchangeMailbox=\"done\" Status=\"Done\" DestFileType=\"File\"/>"
                + "<NSF Path=\"" + pending + "\" ExchangeMailbox=\"pending\" Status=\"Pending\" DestFileType=\"File\"/></Migrator>");
            Ui.Run(() =>
            {
                // The resume question is answered Yes, every other alert OK.
                using (DialogAnswerer answerer = new DialogAnswerer(form => Ui.Click(form, Ui.AlertText(form).StartsWith("Do you like") ? "Yes" : "OK")))
                {
                    MainForm main = StartMain(File.ReadAllLines(Path.Combine(Data, "notes-id.txt"))[0]);
                    main.toolStrpMigrationBtn.PerformClick();
                    Assert.Contains("Do you like to continue the interrupted migration process ?", answerer.Alerts);
                    // After a resume the Migration button leads straight to the filter page, past
                    // the option and bulk pages.
                    FilterUsrCntrl filter = Page<FilterUsrCntrl>(main);
                    filter.txtDestination.Text = dest;
                    filter.btnStart.PerformClick();
                    StatusReport report = WaitForReport();
                    // Only the pending entry runs and appears in the report.
                    Assert.Equal("pending", report.grdvwComplete.Rows.Cast<DataGridViewRow>().Single().Cells[0].Value);
                    report.btnOk.PerformClick();
                    main.Close();
                }
            });
            // Each PST takes its NSF's file name in the destination folder.
            Assert.True(File.Exists(Path.Combine(dest, "pending.pst")));
            Assert.False(File.Exists(Path.Combine(dest, "done.pst")));
            Assert.False(File.Exists(MigrationXml));
        }

        [Fact]
        public void ViewReportListsTheRunsAndTheUnmigratedItems()
        {
            // Starts with no saved report, so the view lists only the two runs saved here.
            File.Delete(StatusReport.ReportFilePath);
            string errors = Path.Combine(Application.StartupPath, "Unmigrated_Mails", "jdoe");
            Directory.CreateDirectory(errors);
            // An error CSV in a folder per mailbox under Unmigrated_Mails; the view must list its
            // path.
            File.WriteAllText(Path.Combine(errors, "_Error.csv"), "Subject,Reason\nBig file,Large_Attachment\n");
            string[] rows = null, files = null;
            Ui.Run(() =>
            {
                foreach (string box in new[] { "first", "second" })
                {
                    StatusReport report = new StatusReport("NsfToExchangeOnline");
                    report.m_objReportDataTable.Rows.Add(box, "4", "0", "2", "0", "0", "0.1 Mb", "0 Min(s)", "Done");
                    // saveReport keeps earlier runs in the file, since both saved rows appear in
                    // the view.
                    report.saveReport();
                }
                using (new DialogAnswerer(form =>
                {
                    ViewReportFrm view = form as ViewReportFrm;
                    // Any other dialog fails the test with its type and text.
                    if (view == null) throw new Exception(form.GetType() + " " + Ui.AlertText(form));
                    // The rows and file names are read inside the handler, while the modal form is
                    // open, before it is closed.
                    rows = view.grdReport.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["Mailbox"].Value + "/" + r.Cells["Migration"].Value).ToArray();
                    files = view.lstErrorFiles.Items.Cast<string>().ToArray();
                    Ui.Click(form, "Close");
                }))
                {
                    new ViewReportFrm().ShowDialog();
                }
            });
            Assert.Equal(new[] { "first/NsfToExchangeOnline", "second/NsfToExchangeOnline" }, rows);
            Assert.Equal(new[] { Path.Combine(errors, "_Error.csv") }, files);
            // Removes the whole Unmigrated_Mails folder.
            Directory.Delete(Path.GetDirectoryName(errors), true);
        }

        [Fact]
        public void NsfToExchangeNextRefusesMailboxNamesWithSpecialCharacters()
        {
            string nsf = Path.Combine(Data, "archive-2009.nsf");
            Ui.Run(() =>
            {
                using (DialogAnswerer answerer = new DialogAnswerer(Answer(() => nsf)))
                {
                    MainForm main = StartMain("");
                    // The bulk page is made directly for NsfToExchange and added to the body
                    // panel; column 1 holds the mailbox name.
                    BulkMigrationUsrCntrl exchange = new BulkMigrationUsrCntrl(main, true, "NsfToExchange");
                    main.pnlMainBody.Controls.Add(exchange);
                    Ui.Field<Button>(exchange, "AddNsf_btn").PerformClick();
                    // A space counts as a special character, so Next keeps the bulk page and shows
                    // the alert.
                    exchange.NSfGridView.Rows[0].Cells[1].Value = "j doe";
                    Ui.Field<Button>(exchange, "ExportToPst_btn").PerformClick();
                    Assert.Contains("Please enter a mailbox name without spaces or special characters for each NSF.", answerer.Alerts);
                    exchange.NSfGridView.Rows[0].Cells[1].Value = "jdoe";
                    Ui.Field<Button>(exchange, "ExportToPst_btn").PerformClick();
                    // With a plain name Next replaces the bulk page with the filter page.
                    Assert.IsType<FilterUsrCntrl>(Page<Control>(main));

                    main.m_bIsCompleted = true;
                    main.Close();
                }
            });
        }
    }
}
