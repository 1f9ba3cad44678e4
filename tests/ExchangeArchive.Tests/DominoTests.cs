/*
 * Drives the Domino sign-in page through WinForms the way a user would. It opens the page from
 * MainForm's Migration button and an option, connects to a server typed in the text box, pages
 * through the mailbox grid by letter links and Previous/Next, and checks what Next hands on. The
 * helpers raise protected handlers by reflection (OnLinkClicked, the mouse handlers,
 * OnCellEndEdit), so the controls react as to real input. All UI work runs inside Ui.Run, and the
 * tests make or remove the server and archive folders they read. The first test carries on through
 * the bulk page, the filter page and the status report, then counts the .eml files written for
 * each user.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DominoReader;
using Xunit;

namespace PrinoVex.ExchangeArchive.Tests
{
    /// <summary>
    /// Domino server mailboxes: the sign-in page the Domino options open, against the sample server Mail01
    /// (stubs/Domino/data/servers), and what Next hands on.
    /// </summary>
    [Collection("Windows")]
    public class DominoTests
    {
        /// <summary>
        /// Searches the whole control tree below owner and requires exactly one match, so a missing
        /// or duplicated control name makes Single throw and fails the test.
        /// </summary>
        static T Find<T>(Control owner, string name) where T : Control
        {
            return (T)owner.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Calls the label's protected OnLinkClicked with its first link, which is what a click on
        /// the label would trigger; a label with no links makes Links[0] throw.
        /// </summary>
        static void ClickLink(LinkLabel link)
        {
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
        }

        /// <summary>A mouse click in the middle of a grid cell, as the grid gets it from the user.</summary>
        static void ClickCell(DataGridView grid, int column, int row)
        {
            // The rectangle is relative to the grid's client area, which is what the mouse
            // handlers expect, so the cell must be shown for the click to land inside it.
            Rectangle cell = grid.GetCellDisplayRectangle(column, row, false);
            MouseEventArgs at = new MouseEventArgs(MouseButtons.Left, 1, cell.X + cell.Width / 2, cell.Y + cell.Height / 2, 0);
            // Down, up and click are sent in that order with the same point, so the grid sees a
            // whole click; on a check box cell each such click toggles the tick, which is why two
            // clicks on one cell undo each other.
            foreach (string name in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
                typeof(DataGridView).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(grid, new object[] { at });
        }

        /// <summary>
        /// Reads one column of every row as text; a null value in that column would make ToString
        /// throw, so it is only used on filled columns.
        /// </summary>
        static string[] Names(DataGridView grid, int column)
        {
            return grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column].Value.ToString()).ToArray();
        }

        /// <summary>Opens the sign-in page as the user does: Migration, a Domino option, Next.</summary>
        static LogonUserControl Open(MainForm main, string option)
        {
            // The form is shown first, since a Button's PerformClick does nothing unless the
            // button can be selected.
            main.Show();
            main.toolStrpMigrationBtn.PerformClick();
            // The cast takes the option page to be the first control that Migration put in the
            // body panel.
            OptionUsrControls options = (OptionUsrControls)main.pnlMainBody.Controls[0];
            Ui.Field<RadioButton>(options, option).Checked = true;
            Ui.Field<Button>(options, "btnNext").PerformClick();
            // Single also checks that Next replaced the option page rather than adding a page
            // beside it.
            return (LogonUserControl)main.pnlMainBody.Controls.Cast<Control>().Single();
        }

        [Fact]
        public void ChosenServerMailboxesEndInTheDirectoryUsersArchives()
        {
            // Removes both users' archive folders from earlier runs, so the counts at the end see
            // only this run's mail.
            string exchange = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExchangeData");
            foreach (string user in new[] { "alex.moreno@example.com", "jane.doe@example.com" })
                if (Directory.Exists(Path.Combine(exchange, user)))
                    Directory.Delete(Path.Combine(exchange, user), true);
            // The impersonation settings are written before MainForm is made, and Migration.xml is
            // removed so Migration goes to the option page instead of offering to resume.
            Ui.SetAppSetting("ImpersonatedUserID", "admin@example.com");
            Ui.SetAppSetting("ImpersonatedUserPassword", "Secret1");
            File.Delete(Path.Combine(Application.StartupPath, "Migration.xml"));
            Ui.Run(() =>
            {
                // Every dialog shown during the run is answered with OK, and its text is collected
                // in Alerts for the checks below.
                using (DialogAnswerer answerer = new DialogAnswerer(form => Ui.Click(form, "OK")))
                {
                    MainForm main = new MainForm();
                    LogonUserControl logon = Open(main, "rbtnDominoToExchange");
                    DataGridView grid = Find<DataGridView>(logon, "dgviewForDominoMailbox");
                    Assert.True(grid.Columns[3].Visible);
                    logon.dominoServerTxt.Text = "Mail01";
                    // Alerts is emptied so the next check sees only the connection messages: the
                    // first Connect has no password, the second a wrong one.
                    answerer.Alerts.Clear();
                    logon.connectButton.PerformClick();
                    logon.notesPasswordTxt.Text = "wrong";
                    logon.connectButton.PerformClick();
                    Assert.Equal(new[] { "Please enter the password.", "Connection failed, please enter valid server name and password." }, answerer.Alerts);
                    // After a failed connection Connect stays enabled for another try; after a
                    // good one it is disabled.
                    Assert.True(logon.connectButton.Enabled);

                    logon.notesPasswordTxt.Text = "NotesPass2010";
                    logon.connectButton.PerformClick();
                    // The A page is shown first; column 2 holds the mailbox names, and the count
                    // label reads first - last of total.
                    Assert.Equal(new[] { "amoreno", "asantos" }, Names(grid, 2));
                    Assert.Equal("1 - 2 of 2", Find<Label>(logon, "lblPageCount").Text);
                    Assert.False(logon.connectButton.Enabled);

                    // Tick both A mailboxes, untick asantos again; J's page ticks jdoe; back on A the choice is kept.
                    ClickCell(grid, 1, 0);
                    ClickCell(grid, 1, 1);
                    ClickCell(grid, 1, 1);
                    // Moving to the J page replaces the grid rows, so the ticks made on the A page
                    // must be kept apart from the rows for the later check on A.
                    ClickLink(Find<LinkLabel>(logon, "lnkLbl_J"));
                    Assert.Equal(new[] { "jdoe" }, Names(grid, 2));
                    ClickCell(grid, 1, 0);
                    ClickLink(Find<LinkLabel>(logon, "lnkLbl_A"));
                    // The tick cells hold booleans: the first mailbox stays ticked, while the one
                    // clicked twice stays clear.
                    Assert.Equal(new object[] { true, false }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value).ToArray());

                    // Next hands on the mailboxes ticked on every page, not only on the one shown.
                    Find<Button>(logon, "btnNext").PerformClick();
                    // The bulk page lists the handed-on mailboxes in column 0 in letter order and
                    // keeps each one's opened Notes database in column 5.
                    BulkMigrationUsrCntrl bulk = (BulkMigrationUsrCntrl)main.pnlMainBody.Controls.Cast<Control>().Single();
                    Assert.Equal(new[] { "amoreno", "jdoe" }, Names(bulk.NSfGridView, 0));
                    // The database path is relative to the server and uses a backslash.
                    Assert.Equal(@"mail\jdoe.nsf", ((Domino.NotesDatabase)bulk.NSfGridView.Rows[1].Cells[5].Value).FilePath);

                    // The owners' directory user IDs, checked as they are typed, and a password typed beside
                    // them (not looked up in the directory); then the filter page's Start.
                    foreach (DataGridViewRow row in bulk.NSfGridView.Rows)
                        foreach (int column in new[] { 2, 3 })
                        {
                            // The cell is made current and OnCellEndEdit raised after the value is
                            // written, so the grid runs its end-of-edit check as if the user had
                            // typed there.
                            bulk.NSfGridView.CurrentCell = row.Cells[column];
                            // Column 2 gets the mailbox's own name as its user ID, column 3 a
                            // fixed password.
                            row.Cells[column].Value = column == 2 ? row.Cells[0].Value : "Mailbox1";
                            typeof(DataGridView).GetMethod("OnCellEndEdit", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(bulk.NSfGridView, new object[] { new DataGridViewCellEventArgs(column, row.Index) });
                        }
                    // ExportToPst_btn is the bulk page's step to the filter page for a Domino
                    // migration too.
                    Ui.Field<Button>(bulk, "ExportToPst_btn").PerformClick();
                    FilterUsrCntrl filter = (FilterUsrCntrl)main.pnlMainBody.Controls.Cast<Control>().Single();
                    filter.btnStart.PerformClick();
                    // The report is read from a private field of the filter page; the loop pumps
                    // messages until its OK button is enabled, the sign that the run ended, for at
                    // most two minutes.
                    StatusReport report = Ui.Field<StatusReport>(filter, "m_objStatusReport");
                    for (DateTime end = DateTime.Now.AddMinutes(2); !report.btnOk.Enabled && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                        Application.DoEvents();
                    // Sorted before comparing, since the mailboxes may finish in either order.
                    Assert.Equal(new[] { "amoreno", "jdoe" }, Names(report.grdvwComplete, 0).OrderBy(n => n));
                    report.btnOk.PerformClick();
                    main.m_bIsCompleted = true;
                    main.Dispose();
                }
            });
            // Counts the .eml files in one folder of a user's archive; a missing folder makes
            // GetFiles throw and fails the test.
            Func<string, string, int> mails = (user, folder) => Directory.GetFiles(Path.Combine(exchange, user, "ArchiveMsgFolderRoot", folder), "*.eml").Length;
            // Each user must have two Inbox mails and one each in Sent Items and Archive.
            foreach (string user in new[] { "alex.moreno@example.com", "jane.doe@example.com" })
                Assert.Equal(new[] { 2, 1, 1 }, new[] { mails(user, "Inbox"), mails(user, "Sent Items"), mails(user, "Archive") });
        }

        [Fact]
        public void PreviousAndNextStepThroughTheLetterPagesTenAtATime()
        {
            // A server named Paging is made as a folder of 21 empty .nsf files, so the M page
            // needs three pages of ten.
            string server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DominoData", "servers", "Paging", "mail");
            Directory.CreateDirectory(server);
            // The {0:00} format pads to two digits (m01 to m21), so m01 sorts first.
            for (int i = 1; i <= 21; i++)
                File.WriteAllText(Path.Combine(server, string.Format("m{0:00}.nsf", i)), "");
            Ui.Run(() =>
            {
                // The page is built directly, without MainForm, so no option page is involved.
                LogonUserControl logon = new LogonUserControl(true, "DominoToExchangeOnline", "PrinoVex", "Test");
                logon.dominoServerTxt.Text = "Paging";
                logon.notesPasswordTxt.Text = "NotesPass2010";
                logon.connectButton.PerformClick();
                ClickLink(Find<LinkLabel>(logon, "lnkLbl_M"));
                LinkLabel next = Find<LinkLabel>(logon, "lblNext"), previous = Find<LinkLabel>(logon, "lblPrev");
                Label count = Find<Label>(logon, "lblPageCount");
                // 21 mailboxes at ten a page give 1 - 10, 11 - 20, then 21 - 21 for the last one.
                Assert.Equal("1 - 10 of 21", count.Text);
                ClickLink(next);
                Assert.Equal("11 - 20 of 21", count.Text);
                Assert.True(next.Enabled);
                ClickLink(next);
                Assert.Equal("21 - 21 of 21", count.Text);
                ClickLink(previous);
                Assert.Equal("11 - 20 of 21", count.Text);
                ClickLink(previous);
                // Back on the first page the first row is m01 again, and Previous is disabled
                // there.
                Assert.Equal(new[] { "1 - 10 of 21", "m01" }, new[] { count.Text, Names(Find<DataGridView>(logon, "dgviewForDominoMailbox"), 2)[0] });
                Assert.False(previous.Enabled);
                logon.Dispose();
            });
            // Deletes the Paging folder, the parent of mail.
            Directory.Delete(Path.GetDirectoryName(server), true);
        }

        [Fact]
        public void AMailboxThatCannotBeOpenedAtNextIsLeftOutWithoutTakingAnotherMailboxsDatabase()
        {
            // Server Domui44 with two empty mailbox files, both listed at Connect.
            string server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DominoData", "servers", "Domui44", "mail");
            Directory.CreateDirectory(server);
            foreach (string mailbox in new[] { "aadams", "abrown" })
                File.WriteAllText(Path.Combine(server, mailbox + ".nsf"), "");
            // Set from GetDataTableEvent, which the page raises at Next with the table it hands
            // on.
            System.Data.DataTable handed = null;
            Ui.Run(() =>
            {
                LogonUserControl logon = new LogonUserControl(true, "DominoToExchangeOnline", "PrinoVex", "Test");
                logon.GetDataTableEvent += table => handed = table;
                logon.dominoServerTxt.Text = "Domui44";
                logon.notesPasswordTxt.Text = "NotesPass2010";
                logon.connectButton.PerformClick();
                // Select All ticks every listed mailbox before one of them is damaged.
                Find<Button>(logon, "btnSelectAll").PerformClick();
                // abrown's file is damaged after the listing, so it cannot be opened at Next.
                File.WriteAllText(Path.Combine(server, "abrown.nsf"), "not an nsf\n");
                Find<Button>(logon, "btnNext").PerformClick();
                logon.Dispose();
            });
            Directory.Delete(Path.GetDirectoryName(server), true);
            // Only the readable mailbox is handed on, and column 2 of its row holds its own
            // database, so the failed open left no other mailbox's database in a row.
            Assert.Equal(new[] { @"aadams mail\aadams.nsf" }, handed.Rows.Cast<System.Data.DataRow>().Select(r => r[0] + " " + ((Domino.NotesDatabase)r[2]).FilePath));
        }
    }
}
