/*
 * Gives the Lotus Notes password through the Options menu, then reads NSF files with
 * BulkNSFManager. Some reads go through the bulk grid's View action and background worker, others
 * through a direct ReadNsf call. The test checks the mail, contact, calendar and to-do tables
 * against the sample file. Helper methods fix the call order: answer dialogs, open the migration
 * page, set the password, put a new bulk control into the page, then read. Further tests cover
 * one-mail files, a wrong password, and an export filter.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PrinoVex.ExchangeArchive.Tests
{
    /// <summary>
    /// The Lotus Notes password (Options menu) and the reading of an NSF through BulkNSFManager: View on the
    /// bulk grid, and the tables the NSF jobs get, checked against stubs/Domino/data/sample.nsf.
    /// </summary>
    [Collection("Windows")]
    public class NsfReadTests
    {
        /// <summary>
        /// The sample NSF is copied into the test output's DominoData folder.
        /// </summary>
        static readonly string SamplePath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DominoData", "sample.nsf");

        /// <summary>Answers the password dialog with the given password and every alert with OK.</summary>
        static DialogAnswerer Answerer(string notesPassword)
        {
            return new DialogAnswerer(form =>
            {
                // Every txtKey box on the dialog gets the password. Dialogs without one are simply
                // closed with OK.
                foreach (Control key in form.Controls.Find("txtKey", true))
                    key.Text = notesPassword;
                Ui.Click(form, "OK");
            });
        }

        /// <summary>Starts the main window on the migration page and gives the Notes password through the menu.</summary>
        static BulkMigrationUsrCntrl Start(string notesPassword, out MainForm main)
        {
            main = new MainForm();
            main.Show();
            main.toolStrpMigrationBtn.PerformClick();
            Ui.Field<ToolStripMenuItem>(main, "lotusNotesPasswordToolStripMenuItem").PerformClick();
            // Checks that the password dialog was answered and stored before any NSF is read.
            Assert.Equal(notesPassword, main.m_objConfigureDtls.m_strNotesPassword);
            // A new NsfToPst bulk control replaces the page content, so the tests skip the options
            // page.
            BulkMigrationUsrCntrl control = new BulkMigrationUsrCntrl(main, true, "NsfToPst");
            main.pnlMainBody.Controls.Clear();
            main.pnlMainBody.Controls.Add(control);
            return control;
        }

        [Fact]
        public void ViewReadsTheSampleNsfAndTheTablesMatchTheFile()
        {
            Ui.SetAppSetting("ImpersonatedUserID", "admin@example.com");
            Ui.Run(() =>
            {
                using (DialogAnswerer answerer = Answerer("NotesPass2010"))
                {
                    MainForm main;
                    BulkMigrationUsrCntrl control = Start("NotesPass2010", out main);

                    // View on the grid's row reads the NSF behind the progress window (which opens and closes
                    // within one message): the attachments are extracted and the page is enabled again.
                    string extracted = Path.Combine(Application.StartupPath, "sample", "Inbox", "budget-2010.txt");
                    // Deleted first, so the wait below cannot pass on a file left by an earlier
                    // run.
                    File.Delete(extracted);
                    control.NSfGridView.Rows.Add(SamplePath);
                    control.NSfGridView.Rows[0].Selected = true;
                    control.NsfContextMenu.Items.Cast<ToolStripItem>().Single(i => i.Text == "View").PerformClick();
                    System.ComponentModel.BackgroundWorker worker = Ui.Field<System.ComponentModel.BackgroundWorker>(control, "loadNSFThread");
                    Stopwatch watch = Stopwatch.StartNew();
                    // Waits until the worker is idle, the page is enabled and the attachment
                    // exists, for at most 60 seconds.
                    while ((worker.IsBusy || !control.Enabled || !File.Exists(extracted)) && watch.Elapsed.TotalSeconds < 60)
                        Application.DoEvents();
                    Assert.True(File.Exists(extracted) && control.Enabled);
                    // Demo Version alerts are allowed; any other alert fails the test.
                    Assert.Empty(answerer.Alerts.Where(a => !a.StartsWith("Demo Version")));

                    BulkNSFClass nsf = new BulkNSFManager(control).ReadNsf(SamplePath);
                    Assert.Equal(SamplePath, nsf.strNSFName);
                    // Four categories are counted with the default filter, against two in the
                    // filter test further down.
                    Assert.Equal(4, nsf.CountSelection);

                    // Rows per folder; Planning holds only a calendar entry and a to-do, so it has one blank row.
                    string rows = string.Join(" ", nsf.objMailTable.Rows.Cast<DataRow>().GroupBy(r => r["Folder_Path"] + "=" + r["Parent_Id"]).Select(g => g.Key + ":" + g.Count()));
                    Assert.Equal("Inbox=0:3 Sent Items=0:2 Drafts=0:1 Deleted Items=0:1 Junk E-mail=0:1 Projects=0:1 Projects\\2010=1:2 Planning=0:1", rows);
                    // Empty is held as the string "True", not as a bool.
                    Assert.Equal("True", nsf.objMailTable.Select("Folder_Path = 'Planning'")[0]["Empty"]);

                    DataRow budget = nsf.objMailTable.Select("Subject = 'Budget 2010 draft'").Single();
                    Assert.Equal("jane.doe@example.com,sam.lee@example.com", budget["SendTo"]);
                    Assert.Equal("priya.natarajan@example.com,tom.becker@example.com", budget["CopyTo"]);
                    Assert.Equal(new DateTime(2010, 3, 15, 9, 12, 40), budget["DeliveredDate"]);
                    // The Attachments column holds the path of the extracted file, whose text is
                    // compared line by line.
                    Assert.Equal("Budget 2010 (draft)\nQ1: 12,500\nQ2: 14,000\nQ3: 13,200\n", File.ReadAllText((string)budget["Attachments"]));
                    // A nested folder path joins its parts with a backslash.
                    Assert.Equal("Projects\\2010", nsf.objMailTable.Select("Subject = 'Migration kick-off notes'").Single()["Folder_Path"]);

                    Assert.Equal(new[] { "Alex", "Priya", "Maria" }, nsf.objContactsTable.Rows.Cast<DataRow>().Select(r => r["FirstName"]));
                    Assert.Equal(new DateTime(1975, 6, 21), nsf.objContactsTable.Rows[0]["Birthday"]);

                    Assert.Equal(3, nsf.objCalenderTable.Rows.Count);
                    DataRow weekly = nsf.objCalenderTable.Select("Subject = 'Weekly team meeting'").Single();
                    // Assert.Equal on a boxed cell compares types too: Repeats and RepeatUnit must
                    // be strings, RepeatFor an int, and RepeatUntil a DateTime.
                    Assert.Equal("1", weekly["Repeats"]);
                    Assert.Equal("W", weekly["RepeatUnit"]);
                    Assert.Equal(4, weekly["RepeatFor"]);
                    Assert.Equal(new DateTime(2010, 4, 26, 9, 30, 0), weekly["RepeatUntil"]);

                    Assert.Equal(new[] { "Send the budget comments", "Book the moving van" }, nsf.objToDoTable.Rows.Cast<DataRow>().Select(r => r["Subject"]));
                    Assert.Equal(new DateTime(2010, 3, 26), nsf.objToDoTable.Rows[0]["DueDate"]);
                    // ReadNsf extracts into attachmentPath, so the folder is removed here.
                    Directory.Delete(nsf.attachmentPath, true);
                    main.Dispose();
                }
            });
        }

        /// <summary>Reads an NSF holding one Inbox mail with the given lines; returns that mail's row.</summary>
        static DataRow ReadOneMail(string lines)
        {
            string path = Path.Combine(Path.GetTempPath(), "one-mail.nsf");
            // Writes an NSF holding one Inbox document with form Memo, followed by the caller's
            // item lines.
            File.WriteAllText(path, "folder ($Inbox)\ndoc 8FA 5A1C3E7F0B9D42A68E1F2C3D4B5A0001\nin ($Inbox)\ntext Form=Memo\n" + lines);
            DataRow mail = null;
            Ui.SetAppSetting("ImpersonatedUserID", "admin@example.com");
            Ui.Run(() =>
            {
                using (Answerer("NotesPass2010"))
                {
                    MainForm main;
                    BulkNSFClass nsf = new BulkNSFManager(Start("NotesPass2010", out main)).ReadNsf(path);
                    // Single also checks that the file produced exactly one Inbox row.
                    mail = nsf.objMailTable.Select("Folder_Path = 'Inbox'").Single();
                    // attachmentPath may not exist when the mail has no file item.
                    if (Directory.Exists(nsf.attachmentPath))
                        Directory.Delete(nsf.attachmentPath, true);
                    main.Dispose();
                }
            });
            File.Delete(path);
            return mail;
        }

        [Fact]
        public void AReceivedDateWithAPositiveTimeZoneKeepsItsDateText()
        {
            DataRow mail = ReadOneMail("text Received=from mx1.example.com by mail01.example.com; Mon, 15 Mar 2010 09:12:40 +0100\n");
            // The value kept is the text between the semicolon and the zone offset, with its
            // surrounding spaces. The "+0100" offset is dropped, and the time is not shifted by
            // it.
            Assert.Equal(" Mon, 15 Mar 2010 09:12:40 ", mail["Received"]);
        }

        [Fact]
        public void TheMailSizeIsGivenInKilobytes()
        {
            // 5000 zero bytes: 5000 / 1024 ≈ 4.88, which the expected "4 KB" shows with the
            // fraction dropped.
            DataRow mail = ReadOneMail("file big.bin=" + Convert.ToBase64String(new byte[5000]) + "\n");
            Assert.Equal("4 KB", mail["Size"]);
        }

        [Fact]
        public void AWrongNotesPasswordIsRefusedWhenTheNsfIsRead()
        {
            Ui.SetAppSetting("ImpersonatedUserID", "admin@example.com");
            Ui.Run(() =>
            {
                using (DialogAnswerer answerer = Answerer("wrong"))
                {
                    MainForm main;
                    BulkMigrationUsrCntrl control = Start("wrong", out main);
                    BulkNSFClass nsf = new BulkNSFManager(control).ReadNsf(SamplePath);
                    Assert.Contains(answerer.Alerts, a => a.StartsWith("The Lotus Notes password is not correct"));
                    // A refused password leaves both tables null rather than empty.
                    Assert.Null(nsf.objMailTable);
                    Assert.Null(nsf.objContactsTable);
                    main.Dispose();
                }
            });
        }

        [Fact]
        public void TheControlsFilterLeavesOutExcludedFoldersWithTheirChildrenAndUnselectedCategories()
        {
            Ui.SetAppSetting("ImpersonatedUserID", "admin@example.com");
            Ui.Run(() =>
            {
                using (DialogAnswerer answerer = Answerer("NotesPass2010"))
                {
                    MainForm main;
                    BulkMigrationUsrCntrl control = Start("NotesPass2010", out main);
                    // Only the mail and to-do categories are chosen. " projects ," names a folder
                    // with spaces, lower case and a trailing comma, and the to-do creation date is
                    // limited to a range.
                    control.ExportFilter = new ExportFilterOptions { MailSelected = true, ToDoSelected = true, Email_SentItems = true,
                        ExcludeFoldersSelected = true, ExcludeFolders = " projects ,", ToDoDateFilter = true,
                        ToDo_CreatedOn_From = new DateTime(2010, 3, 19), ToDo_CreatedOn_To = new DateTime(2010, 3, 31) };
                    BulkNSFClass nsf = new BulkNSFManager(control).ReadNsf(SamplePath);
                    string folders = string.Join(",", nsf.objMailTable.Rows.Cast<DataRow>().Select(r => (string)r["Folder_Path"]).Distinct());
                    // Projects and its child Projects\2010 are both missing, as is Sent Items.
                    // Distinct keeps the order in which folders first appear.
                    Assert.Equal("Inbox,Drafts,Deleted Items,Junk E-mail,Planning", folders);
                    Assert.Null(nsf.objContactsTable);
                    // Categories that were not selected give null tables.
                    Assert.Null(nsf.objCalenderTable);
                    // Of the two to-dos, only the one created inside the date range remains.
                    Assert.Equal("Send the budget comments", nsf.objToDoTable.Rows.Cast<DataRow>().Single()["Subject"]);
                    // Two categories are counted: mail and to-do.
                    Assert.Equal(2, nsf.CountSelection);
                    Directory.Delete(nsf.attachmentPath, true);
                    main.Dispose();
                }
            });
        }
    }
}
