/*
 * Drives the NSF-to-Exchange export and the Office365Engine writer end to end, then checks the
 * results by reading the files the Exchange side leaves under ExchangeData, one folder per mailbox
 * with its folder path below. Export shows the status form on the shared window thread through
 * Ui.Run and starts one worker thread per NSF/user pair on a single initialized Notes session. It
 * then pumps window messages until every worker has ended, so the grid rows the workers update can
 * be checked afterwards. Reset clears the mailbox folders and Unmigrated_Mails first, because
 * results are counted by file and leftovers from an earlier run would change the counts. The
 * engine tests call Authenticate, getFolder and the save methods directly, some of them with
 * Redemption items from a temporary PST.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Domino;
using Microsoft.Exchange.WebServices.Data;
using Office365Writer;
using Redemption;
using Xunit;

namespace PrinoVex.ExchangeArchive.Tests
{
    /// <summary>
    /// NSF files to Office 365 through ExportToOffice365.export, the back end the filter page starts
    /// per grid row, against the directory (slapd) and Exchange stand-ins; read back from the stand-in's files.
    /// </summary>
    [Collection("Windows")]
    public class Office365Tests
    {
        /// <summary>
        /// Root of the sample NSF files beside the test assembly; paths under it are handed to
        /// Export.
        /// </summary>
        static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DominoData");
        /// <summary>
        /// Root the Exchange side writes into: one subfolder per mailbox address, then a root such
        /// as ArchiveMsgFolderRoot or MsgFolderRoot, then the folder path, which is the layout
        /// Archive and Items read.
        /// </summary>
        static readonly string Exchange = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExchangeData");

        /// <summary>Runs one export per (NSF, user ID) pair side by side, as the filter page's workers do, and returns the status form.</summary>
        static StatusReport Export(ExportFilterOptions filter, params string[] nsfAndUser)
        {
            // Returned after Ui.Run has ended, so the caller reads its grids only once every
            // worker has finished.
            StatusReport report = new StatusReport("NsfToExchangeOnline");
            Ui.Run(() =>
            {
                report.Show();
                NotesSession session = new NotesSessionClass();
                // Initialized once here and shared by every worker thread started below.
                session.Initialize("NotesPass2010");
                // Entries are read in pairs, NSF path then user ID; the division rounds down, so 5
                // entries give 2 workers and the fifth is ignored.
                Thread[] workers = new Thread[nsfAndUser.Length / 2];
                for (int i = 0; i < workers.Length; i++)
                {
                    // Copied into loop-local variables so that each lambda captures its own pair
                    // rather than the shared loop index i, which would have moved on by the time
                    // the thread runs.
                    string nsf = nsfAndUser[2 * i], user = nsfAndUser[2 * i + 1];
                    // The row is added before its worker starts and is named by the file name
                    // without extension (sample.nsf gives sample), which is the value the
                    // completed grid is matched on later.
                    report.grdvwCurrent.Rows.Add(Path.GetFileNameWithoutExtension(nsf));
                    workers[i] = new Thread(() => new ExportToOffice365("NsfToExchangeOnline", session, report, filter, user).export(nsf));
                    workers[i].Start();
                }
                // Polls with DoEvents instead of joining, so that the window thread keeps handling
                // messages, including any work the workers post to it such as grid updates;
                // blocking this thread would stop that work.
                while (workers.Any(w => w.IsAlive))
                {
                    Application.DoEvents();
                    Thread.Sleep(20);
                }
                // Hidden rather than closed, so that the form and its grids stay readable after
                // Ui.Run returns.
                report.Hide();
            });
            return report;
        }

        /// <summary>
        /// Selects mail, calendar and contacts and impersonates the admin account; passing another
        /// password lets a test make that login fail.
        /// </summary>
        static ExportFilterOptions Filter(string password = "Secret1")
        {
            return new ExportFilterOptions { MailSelected = true, CalendarSelected = true, ContactSelected = true,
                impersonatedUserName = "admin@example.com", impersonatedUserPassword = password };
        }

        /// <summary>
        /// Path of a folder under a mailbox's archive root; the folder may hold a slash for
        /// subfolders, as in Projects/2010.
        /// </summary>
        static string Archive(string user, string folder)
        {
            return Path.Combine(Exchange, user, "ArchiveMsgFolderRoot", folder);
        }

        static string[] Items(string dir, string pattern)
        {
            // A missing folder counts as empty instead of throwing, so an export that wrote
            // nothing yields zero items.
            return Directory.Exists(dir) ? Directory.GetFiles(dir, pattern).Select(f => File.ReadAllText(f)).ToArray() : new string[0];
        }

        static void Reset(params string[] users)
        {
            // Deletes each named mailbox folder and the Unmigrated_Mails folder beside the
            // program, skipping any that do not exist.
            foreach (string dir in users.Select(u => Path.Combine(Exchange, u)).Concat(new[] { Path.Combine(Application.StartupPath, "Unmigrated_Mails") }))
                if (Directory.Exists(dir))
                    Directory.Delete(dir, true);
        }

        [Fact]
        public void NsfFilesGoIntoTheUsersArchiveFolders()
        {
            Reset("jane.doe@example.com", "sam.lee@example.com");
            // An attachment limit between the sample attachments' sizes: the kick-off notes (75 bytes) are too large, the budget (53) is not.
            Ui.SetAppSetting("AttachmentLimit", "0.00006");
            // Marks the log's current length so that only entries written during this export are
            // checked at the end.
            long logEnd = Ui.LogEnd();
            StatusReport report;
            try
            {
                // Two pairs run side by side, each NSF going to its own user.
                report = Export(Filter(), Path.Combine(Data, "sample.nsf"), "jdoe", Path.Combine(Data, "archive-2009.nsf"), "slee");
            }
            finally
            {
                // Restored in finally so that a failing export does not leave the tiny limit in
                // place for later tests.
                Ui.SetAppSetting("AttachmentLimit", "30.0");
            }

            string[] inbox = Items(Archive("jane.doe@example.com", "Inbox"), "*.eml");
            Assert.Equal(3, inbox.Length);
            Assert.Contains(inbox, m => m.Contains("Subject: Budget 2010 draft") && m.Contains("From: alex.moreno@example.com"));
            // The mail's two copy recipients stay two addresses.
            Assert.Contains(inbox, m => m.Contains("Subject: Budget 2010 draft") && m.Contains("<priya.natarajan@example.com>") && m.Contains("<tom.becker@example.com>"));
            // The attachment is stored as a file somewhere below the Inbox folder; its first line
            // shows that its content arrived intact.
            Assert.Equal("Budget 2010 (draft)", File.ReadAllLines(Directory.GetFiles(Archive("jane.doe@example.com", "Inbox"), "budget-2010.txt", SearchOption.AllDirectories).Single())[0]);
            Assert.Equal(2, Items(Archive("jane.doe@example.com", "Sent Items"), "*.eml").Length);
            Assert.Single(Items(Archive("jane.doe@example.com", "Projects"), "*.eml"));
            // Nested Notes folders become nested directories, and the nested mail lands only in
            // the inner one.
            Assert.Single(Items(Archive("jane.doe@example.com", "Projects/2010"), "*.eml"), m => m.Contains("Pilot users"));
            Assert.Equal(3, Items(Archive("jane.doe@example.com", "Calendar"), "*.appointment").Length);
            Assert.Equal(2, Items(Archive("jane.doe@example.com", "Contacts"), "*.contactgroup").Length);
            // The second NSF's mail is found only in the second user's mailbox, so the parallel
            // workers keep their users apart.
            Assert.Single(Items(Archive("sam.lee@example.com", "Receipts"), "*.eml"));

            // The mail with the too large attachment is left in Unmigrated_Mails with its .eml.
            string unmigrated = Path.Combine(Application.StartupPath, "Unmigrated_Mails", "sample");
            // Each line of _Error.csv begins with the reason, then the mailbox, then the NSF name,
            // as this prefix match shows.
            Assert.Contains(File.ReadAllLines(Path.Combine(unmigrated, "_Error.csv")), l => l.StartsWith("Large_Attachment,jane.doe@example.com,sample,"));
            Assert.Contains("Migration kick-off notes", File.ReadAllText(Path.Combine(unmigrated, "Large_Attachment", "Migration kick-off notes.eml")));

            // Each finished row has left the current grid and moved to the completed grid.
            Assert.Empty(report.grdvwCurrent.Rows.Cast<DataGridViewRow>());
            DataGridViewRow done = report.grdvwComplete.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "sample");
            // Cells 1 to 3 of the completed row hold counts as strings, compared here as 10, 2 and
            // 3.
            Assert.Equal(new[] { "10", "2", "3" }, new[] { done.Cells[1].Value, done.Cells[2].Value, done.Cells[3].Value });
            // Nothing logged since the mark may mention removeRowStatus, so moving the rows
            // between the grids logged no error.
            Assert.DoesNotContain("removeRowStatus", Ui.LogSince(logEnd));
        }

        [Fact]
        public void WrongAdminPasswordAndUnknownDirectoryUserAreMarkedOnTheirRows()
        {
            Reset("jane.doe@example.com");
            // Each failure runs as its own export, so each status form has exactly one row to
            // inspect.
            StatusReport wrongPassword = Export(Filter("wrong"), Path.Combine(Data, "sample.nsf"), "jdoe");
            StatusReport unknownUser = Export(Filter(), Path.Combine(Data, "archive-2009.nsf"), "nobody");

            foreach (StatusReport report in new[] { wrongPassword, unknownUser })
            {
                // The failure shows as a red image in the row's second cell; one pixel, at (8, 8),
                // is sampled.
                Assert.Equal(System.Drawing.Color.Red.ToArgb(), ((System.Drawing.Bitmap)report.grdvwCurrent.Rows[0].Cells[1].Value).GetPixel(8, 8).ToArgb());
                Assert.Empty(report.grdvwComplete.Rows.Cast<DataGridViewRow>());
            }
            // Neither failure wrote anything into the mailbox.
            Assert.False(Directory.Exists(Path.Combine(Exchange, "jane.doe@example.com")));
        }

        [Fact]
        public void DemoVersionMovesAtMost15MailsPerFolder()
        {
            Reset("ben.kowalski@example.com");
            string nsf = Path.Combine(Path.GetTempPath(), "demo-cap.nsf");
            // Builds a text NSF with one Inbox folder and 17 memos; each document ID ends in the
            // mail's number as four hex digits, so no two IDs are the same.
            File.WriteAllText(nsf, "folder ($Inbox)\n" + string.Concat(Enumerable.Range(1, 17).Select(i =>
                string.Format("doc {0:X} 7B2D4F6A1C3E45B7902A3B4C5D6E{0:X4}\nin ($Inbox)\ntext Form=Memo\ntext Subject=Mail {0}\nrich Body=Text {0}\n", i))));

            StatusReport report = Export(Filter(), nsf, "bkowalski");

            // Only 15 of the 17 mails arrive, and the completed row reports 15 in its first count
            // cell.
            Assert.Equal(15, Items(Archive("ben.kowalski@example.com", "Inbox"), "*.eml").Length);
            Assert.Equal("15", report.grdvwComplete.Rows[0].Cells[1].Value);
            File.Delete(nsf);
        }

        [Fact]
        public void EveryPublicCallOfTheOffice365WriterWritesIntoTheMailbox()
        {
            Reset("ana.santos@example.com");
            // A unique folder per run, used both as the engine's working folder and to hold the
            // PST.
            string temp = Path.Combine(Path.GetTempPath(), "j18-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
            Office365Engine engine = new Office365Engine();
            Office365Engine.ExchangeServerVersion version = Office365Engine.ExchangeServerVersion.EXCHANGE2010SP1;
            // The three Authenticate overloads: plain, with a domain, and impersonating the
            // mailbox from the admin account; the mail count below shows that all three reach the
            // same mailbox.
            ExchangeService own = engine.Authenticate("ana.santos@example.com", "Ana2010", version);
            ExchangeService withDomain = engine.Authenticate("ana.santos@example.com", "Ana2010", "example.com", version);
            ExchangeService impersonated = engine.Authenticate("admin@example.com", "Secret1", null, true, "ana.santos@example.com", version);
            // Resolves to MsgFolderRoot/Imported/Mail, where the mail checks below read, with the
            // backslash splitting the path into nested folders.
            FolderId mail = engine.getFolder(own, "Imported\\Mail", "IPF.Note").Id;
            // Given ArchiveMsgFolderRoot, the folder is placed under the archive root instead,
            // which is where the calendar, contact and task checks read.
            FolderId other = engine.getFolder(impersonated, "Imported", "IPF.Note", WellKnownFolderName.ArchiveMsgFolderRoot).Id;

            string eml = Path.Combine(temp, "in.eml");
            // A two-part MIME message with boundary b whose second part is the attachment
            // note.txt.
            File.WriteAllText(eml, "From: a@example.com\r\nTo: ana.santos@example.com\r\nSubject: From EML\r\nMIME-Version: 1.0\r\n"
                + "Content-Type: multipart/mixed; boundary=b\r\n\r\n--b\r\nContent-Type: text/plain\r\n\r\nHello\r\n--b\r\n"
                + "Content-Type: text/plain; name=note.txt\r\nContent-Disposition: attachment; filename=note.txt\r\n\r\nNote\r\n--b--\r\n");
            Assert.True(engine.saveEmail(withDomain, mail, eml, true, temp));
            Assert.True(engine.saveEmail(impersonated, mail, new EmailProperties { Subject = "From properties", Body = "Hi", SendTo = "b@example.com" }));
            RDOSession session = new RDOSession();
            session.LogonPstStore(Path.Combine(temp, "j18.pst"));
            RDOMail rdoMail = session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox).Items.Add();
            rdoMail.Subject = "From Redemption";
            rdoMail.Body = "Hi";
            rdoMail.Save();
            // The Redemption mail is passed along with the temporary folder the engine writes it
            // through.
            Assert.True(engine.saveEmail(own, mail, temp, rdoMail));
            RDOAppointmentItem rdoAppointment = (RDOAppointmentItem)session.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar).Items.Add();
            rdoAppointment.Subject = "RDO meeting";
            rdoAppointment.Start = new DateTime(2010, 4, 1, 9, 0, 0);
            rdoAppointment.End = new DateTime(2010, 4, 1, 10, 0, 0);
            rdoAppointment.Save();
            Assert.True(engine.saveCalendar(own, other, temp, rdoAppointment));
            Assert.True(engine.saveCalendar(own, other, new CalendarProperties { Subject = "Meeting", STARTDATETIME = new DateTime(2010, 4, 2, 9, 0, 0), ENDDATETIME = new DateTime(2010, 4, 2, 10, 0, 0) }));
            Assert.True(engine.saveContact(own, other, new ContactProperties { GivenName = "Ben", Surname = "Kowalski", EmailAddress1 = "ben.kowalski@example.com" }));
            Assert.True(engine.saveContactGroup(own, other, new ContactGroupProperties { DisplayName = "Team", membersList = new[] { "Ben Kowalski" } }));
            Assert.True(engine.saveTask(own, other, new TaskProperties { Subject = "Task", DueDate = new DateTime(2010, 4, 3) }));

            string[] mails = Items(Path.Combine(Exchange, "ana.santos@example.com", "MsgFolderRoot", "Imported", "Mail"), "*.eml");
            // One mail from each of the three saveEmail calls.
            Assert.Equal(3, mails.Length);
            Assert.Contains(mails, m => m.Contains("Subject: From EML"));
            Assert.Single(Directory.GetFiles(Path.Combine(Exchange, "ana.santos@example.com", "MsgFolderRoot", "Imported", "Mail"), "note.txt", SearchOption.AllDirectories));
            string archive = Archive("ana.santos@example.com", "Imported");
            Assert.Equal(2, Items(archive, "*.appointment").Length);
            // Sensitivity Normal is expected on the appointment taken from Redemption, where none
            // was set.
            Assert.Contains(Items(archive, "*.appointment"), a => a.Contains("Subject: RDO meeting") && a.Contains("Sensitivity: Normal"));
            Assert.Single(Items(archive, "*.contact"), c => c.Contains("ben.kowalski@example.com"));
            Assert.Single(Items(archive, "*.contactgroup"), g => g.Contains("Member: Ben Kowalski"));
            Assert.Single(Items(archive, "*.task"));
            Directory.Delete(temp, true);
        }

        [Fact]
        public void RdoAppointmentsKeepTheirImportanceYearsAndAllDayFlag()
        {
            Reset("chris.nguyen@example.com");
            string temp = Path.Combine(Path.GetTempPath(), "j18-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(temp);
            Office365Engine engine = new Office365Engine();
            ExchangeService own = engine.Authenticate("chris.nguyen@example.com", "Chris2010", Office365Engine.ExchangeServerVersion.EXCHANGE2010SP1);
            FolderId calendar = engine.getFolder(own, "Imported", "IPF.Appointment").Id;
            RDOSession session = new RDOSession();
            session.LogonPstStore(Path.Combine(temp, "j18.pst"));
            // Adds and saves a calendar item; a null recurrence type leaves it a single
            // appointment, otherwise the pattern gets the interval and the day, month, weekday
            // mask and instance that fit the start date.
            Func<string, int, rdoRecurrenceType?, int, RDOAppointmentItem> add = (subject, importance, type, interval) =>
            {
                RDOAppointmentItem item = (RDOAppointmentItem)session.GetDefaultFolder(rdoDefaultFolders.olFolderCalendar).Items.Add();
                item.Subject = subject;
                item.Importance = importance;
                // The second Monday of March 2010.
                item.Start = new DateTime(2010, 3, 8, 9, 0, 0);
                item.End = new DateTime(2010, 3, 8, 10, 0, 0);
                if (type != null)
                {
                    RDORecurrencePattern pattern = item.GetRecurrencePattern();
                    pattern.RecurrenceType = type.Value;
                    pattern.Interval = interval;
                    pattern.DayOfMonth = 8;
                    pattern.MonthOfYear = 3;
                    pattern.DayOfWeekMask = 2;
                    pattern.Instance = 2;
                }
                item.Save();
                return item;
            };
            // Created as a plain appointment, then switched to all-day with whole-day bounds and
            // saved again.
            RDOAppointmentItem allDay = add("All day", 1, null, 0);
            allDay.AllDayEvent = true;
            allDay.Start = new DateTime(2010, 3, 8);
            allDay.End = new DateTime(2010, 3, 9);
            allDay.Save();

            foreach (RDOAppointmentItem item in new[] { add("Every two years", 1, rdoRecurrenceType.rdoRecursYearly, 2),
                add("Every 24 months", 2, rdoRecurrenceType.rdoRecursYearNth, 24), add("Every 12 months", 1, rdoRecurrenceType.rdoRecursYearNth, 12), allDay })
            {
                Assert.True(engine.saveCalendar(own, calendar, temp, item));
            }

            string[] saved = Items(Path.Combine(Exchange, "chris.nguyen@example.com", "MsgFolderRoot", "Imported"), "*.appointment");
            string[] everyTwoYears = saved.Where(a => a.Contains("Subject: Every two years")).ToArray();
            // A yearly pattern with interval 2 yields occurrences two years apart, 8 March 2010
            // and 8 March 2012 at 9:00; the lines are sorted before comparing.
            Assert.Equal(new[] { "Start: 2010-03-08T09:00:00.0000000", "Start: 2012-03-08T09:00:00.0000000" }, everyTwoYears.Select(a => a.Split('\n').Single(l => l.StartsWith("Start: "))).OrderBy(l => l));
            Assert.All(everyTwoYears, a => Assert.Contains("Importance: Normal", a));
            // Importance 2 comes out as High on both saved items of the 24-month series.
            Assert.Equal(new[] { "Importance: High", "Importance: High" }, saved.Where(a => a.Contains("Subject: Every 24 months")).Select(a => a.Split('\n').Single(l => l.StartsWith("Importance: "))));
            // A 12-month YearNth pattern is saved as one item with a RelativeYearly recurrence.
            Assert.Contains("Recurrence: RelativeYearly", Assert.Single(saved, a => a.Contains("Subject: Every 12 months")));
            Assert.Contains("IsAllDayEvent: True", Assert.Single(saved, a => a.Contains("Subject: All day")));
            Directory.Delete(temp, true);
        }

        [Fact]
        public void ContactGroupMemberGetsTheFoundContactsMailAddress()
        {
            Reset("chris.nguyen@example.com");
            Office365Engine engine = new Office365Engine();
            ExchangeService own = engine.Authenticate("chris.nguyen@example.com", "Chris2010", Office365Engine.ExchangeServerVersion.EXCHANGE2010SP1);
            FolderId folder = engine.getFolder(own, "Imported", "IPF.Contact").Id;
            // A contact with a mail address and no instant-messaging address.
            Assert.True(engine.saveContact(own, WellKnownFolderName.Contacts, new ContactProperties { GivenName = "Ben", Surname = "Kowalski", EmailAddress1 = "ben.kowalski@example.com" }));
            Assert.True(engine.saveContactGroup(own, folder, new ContactGroupProperties { DisplayName = "Team", membersList = new[] { "Ben Kowalski" } }));
            // The group member is written with the mail address of the contact saved above under
            // the same name.
            Assert.Single(Items(Path.Combine(Exchange, "chris.nguyen@example.com", "MsgFolderRoot", "Imported"), "*.contactgroup"), g => g.Contains("Member: Ben Kowalski <ben.kowalski@example.com>"));
        }

        [Fact]
        public void RdoMailThatCannotBeWrittenToTheTemporaryFolderFails()
        {
            Reset("chris.nguyen@example.com");
            Office365Engine engine = new Office365Engine();
            ExchangeService own = engine.Authenticate("chris.nguyen@example.com", "Chris2010", Office365Engine.ExchangeServerVersion.EXCHANGE2010SP1);
            FolderId folder = engine.getFolder(own, "Imported", "IPF.Note").Id;
            // The temporary folder is missing, so the mail cannot be written there: no empty message is saved.
            RDOSession session = new RDOSession();
            string pst = Path.Combine(Path.GetTempPath(), "j18-" + Guid.NewGuid().ToString("N") + ".pst");
            session.LogonPstStore(pst);
            RDOMail rdoMail = session.GetDefaultFolder(rdoDefaultFolders.olFolderInbox).Items.Add();
            rdoMail.Subject = "Not written";
            rdoMail.Save();
            // The call returns false when the given temporary folder does not exist.
            Assert.False(engine.saveEmail(own, folder, Path.Combine(Path.GetTempPath(), "missing-" + Guid.NewGuid().ToString("N")), rdoMail));
            // No message at all is written for the failed call.
            Assert.Empty(Items(Path.Combine(Exchange, "chris.nguyen@example.com", "MsgFolderRoot", "Imported"), "*.eml"));
            File.Delete(pst);
        }
    }
}
