/*
 * Tests the on-premises Exchange path end to end. CreateMailbox.createActiveDirUser makes or
 * completes a directory user from an ExchangeInfoClass, BulkNSFClass reads an NSF through a Notes
 * session, and BulkExportToExchangeMailBox writes its items into that user's mailbox while a
 * StatusReport tracks the rows. Results are read back over LDAP with DirectorySearcher, from files
 * under ExchangeData, and over EWS through Office365Engine. CheckExchangeValidation and the
 * ExchangeDtlsForm dialog are checked for the codes and alerts they give. Names come from NewName,
 * because directory users and mailbox folders stay from one run to the next.
 */
using System;
using System.DirectoryServices;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Domino;
using Microsoft.Exchange.WebServices.Data;
using Office365Writer;
using Xunit;

namespace PrinoVex.ExchangeArchive.Tests
{
    /// <summary>
    /// NSF files to on-premises Exchange: the details dialog, the mailbox creation (CreateMailbox) and the
    /// import (BulkExportToExchangeMailBox) against the directory (slapd), PowerShell and Exchange stand-ins.
    /// </summary>
    [Collection("Windows")]
    public class ExchangeTests
    {
        /// <summary>
        /// Root of accounts.txt and of the per-mailbox folders that the tests read back.
        /// </summary>
        static readonly string Exchange = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ExchangeData");

        /// <summary>The details the dialog hands on (stubs/Directory: the admin's DN and password).</summary>
        static ExchangeInfoClass Details(string version)
        {
            // Besides the version, only the failure test changes a field (the OU path); the user
            // and password are the directory admin's.
            return new ExchangeInfoClass { m_strServerName = "localhost", m_strDomainName = "example.com", m_strMailStoreName = "Mailbox Database",
                m_strUserName = "CN=admin,DC=example,DC=com", m_strPassword = "Secret1", m_strUserOUPath = "CN=Users", m_strExchVer = version,
                m_strHomeMDBPath = "CN=Mailbox Database,CN=Databases,CN=Configuration,DC=example,DC=com",
                m_strHomeMTAPath = "CN=Microsoft MTA,CN=EXCH01,CN=Servers,CN=Configuration,DC=example,DC=com", m_strExchHomeServerName = "EXCH01" };
        }

        /// <summary>A mailbox name not yet in the directory or the Exchange stand-in (both keep their data between runs).</summary>
        static string NewName()
        {
            // Ten characters of a new GUID in N format, which has no dashes, so the name holds
            // only letters and digits.
            return "nsf" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        static ResultPropertyCollection DirectoryUser(string sAMAccountName)
        {
            // The name goes into the filter unescaped; names from NewName hold only letters and
            // digits. The entry binds to the domain root with the process's own credentials.
            DirectorySearcher searcher = new DirectorySearcher(new DirectoryEntry("LDAP://example.com"), "(sAMAccountName=" + sAMAccountName + ")");
            SearchResult result = searcher.FindOne();
            // Null when no user matches, which the failure test asserts.
            return result == null ? null : result.Properties;
        }

        static string Value(ResultPropertyCollection user, string attribute)
        {
            // First value of the attribute as text, or null when the attribute is absent or has no
            // values.
            return user[attribute] == null || user[attribute].Count == 0 ? null : user[attribute][0].ToString();
        }

        [Fact]
        public void NsfGoesIntoANewMailboxMadeInTheDirectoryAndExchange()
        {
            string name = NewName();
            // On success createActiveDirUser returns the mailbox name it was given.
            Assert.Equal(name, new CreateMailbox().createActiveDirUser(Details("exch2010"), name));

            ResultPropertyCollection user = DirectoryUser(name);
            Assert.Equal(name + "@example.com", Value(user, "mail"));
            Assert.Equal(name + "@example.com", Value(user, "userPrincipalName"));
            Assert.Equal(name, Value(user, "mailNickname"));
            Assert.NotNull(Value(user, "homeMDB"));
            Assert.NotNull(Value(user, "msExchHomeServerName"));
            // The new account has a password of its own, not the administrator's.
            Assert.Contains(File.ReadAllLines(Path.Combine(Exchange, "accounts.txt")), l => l.StartsWith(name + "@example.com;") && !l.StartsWith(name + "@example.com;Secret1;"));

            // The report is made outside Ui.Run but shown inside it; the row added to grdvwCurrent
            // is the NSF's row, and it must be gone once the import ends.
            StatusReport report = new StatusReport("NsfToExchange");
            Ui.Run(() =>
            {
                report.Show();
                report.grdvwCurrent.Rows.Add("sample");
                string nsfPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DominoData", "sample.nsf");
                // The session is initialized with the Notes password before GetDatabase opens the
                // file; the empty server name opens it locally.
                NotesSession session = new NotesSessionClass();
                session.Initialize("NotesPass2010");
                // All four item kinds and all folders are selected, with the admin as the
                // impersonated user.
                ExportFilterOptions filter = new ExportFilterOptions { MailSelected = true, ContactSelected = true, CalendarSelected = true, ToDoSelected = true,
                    AllFolders = true, impersonatedUserName = "admin@example.com", impersonatedUserPassword = "Secret1" };
                BulkNSFClass nsf = new BulkNSFClass(session.GetDatabase("", nsfPath, false), filter);
                nsf.strNSFName = nsfPath;
                nsf.attachmentPath = Path.Combine(Application.StartupPath, "sample");
                // readNsf fills the BulkNSFClass before the import takes it.
                nsf.readNsf();
                // The import runs on its own thread while this UI thread pumps messages, since the
                // import reports its progress into the report's grids.
                Thread worker = new Thread(() => new BulkExportToExchangeMailBox().importNSFToMailbox(nsf, "localhost", "example.com", report, name));
                worker.Start();
                while (worker.IsAlive)
                    Application.DoEvents();
                report.Hide();
            });

            // Each mailbox is a folder named by its address, and each item is a file whose
            // extension gives its kind: .eml, .contact, .appointment or .task.
            string mailbox = Path.Combine(Exchange, name + "@example.com");
            Func<string, string, string[]> items = (folder, pattern) => Directory.GetFiles(Path.Combine(mailbox, folder), pattern).Select(File.ReadAllText).ToArray();
            Assert.Contains(items("MsgFolderRoot/Inbox", "*.eml"), m => m.Contains("Subject: Budget 2010 draft"));
            // The attachment is saved as its own file somewhere below the Inbox folder.
            Assert.Single(Directory.GetFiles(Path.Combine(mailbox, "MsgFolderRoot/Inbox"), "budget-2010.txt", SearchOption.AllDirectories));
            Assert.Equal(2, items("MsgFolderRoot/Projects/2010", "*.eml").Length);
            Assert.Contains(items("MsgFolderRoot/Contacts", "*.contact"), c => c.Contains("alex.moreno@example.com"));
            Assert.Contains(items("MsgFolderRoot/Calendar", "*.appointment"), a => a.Contains("Subject: Weekly team meeting") && a.Contains("Recurrence: Weekly"));
            // Notes importance 1 (high) and 2 (normal).
            Assert.Contains(items("MsgFolderRoot/Tasks", "*.task"), t => t.Contains("Subject: Send the budget comments") && t.Contains("Importance: High"));
            Assert.Contains(items("MsgFolderRoot/Tasks", "*.task"), t => t.Contains("Subject: Book the moving van") && t.Contains("Importance: Normal"));
            // The Inbox the mail went into is the mailbox's own: found as the well-known Inbox and by name under MsgFolderRoot.
            Office365Engine engine = new Office365Engine();
            ExchangeService service = engine.Authenticate("admin@example.com", "Secret1", null, true, name + "@example.com", Office365Engine.ExchangeServerVersion.EXCHANGE2010SP1);
            // Both lookups must give the same id, the address plus the folder path, so binding to
            // the well-known Inbox and searching by name lead to one folder.
            Assert.Equal(name + "@example.com/MsgFolderRoot/Inbox", Folder.Bind(service, WellKnownFolderName.Inbox).Id.ToString());
            Assert.Equal(name + "@example.com/MsgFolderRoot/Inbox", engine.getFolder(service, "Inbox", "IPF.Note", WellKnownFolderName.MsgFolderRoot).Id.ToString());
            Assert.Empty(report.grdvwCurrent.Rows.Cast<DataGridViewRow>());
            // The completed row holds the same name and counts as the NSF to PST test gets for
            // this file.
            Assert.Equal(new object[] { "sample", "11", "3", "3", "2" }, report.grdvwComplete.Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value));
        }

        [Fact]
        public void AnExistingUserWithoutMailboxIsGivenOne()
        {
            // Exchange 2003: the user is made over LDAP with its mail store attributes (the server adds the address later),
            // a normal account disabled until it is given a password.
            string name = NewName();
            // 514 is the normal account flag 512 plus the disabled flag 2, and mail stays empty
            // after the 2003 run.
            Assert.Equal(name, new CreateMailbox().createActiveDirUser(Details("exch2003"), name));
            ResultPropertyCollection user = DirectoryUser(name);
            Assert.Equal(new[] { name, "514", null }, new[] { Value(user, "mailNickname"), Value(user, "userAccountControl"), Value(user, "mail") });

            // The second run (Exchange 2010) finds the user without a mailbox and gives it one.
            Assert.Equal(name, new CreateMailbox().createActiveDirUser(Details("exch2010"), name));
            Assert.Equal(name + "@example.com", Value(DirectoryUser(name), "mail"));
            // The 2010 run also records the account in accounts.txt.
            Assert.Contains(File.ReadAllLines(Path.Combine(Exchange, "accounts.txt")), l => l.StartsWith(name + "@example.com;"));
        }

        [Theory]
        [InlineData("exch2003")]
        [InlineData("exch2010")]
        public void AUserThatCouldNotBeMadeGivesNoMailboxName(string version)
        {
            ExchangeInfoClass details = Details(version);
            // No user can be made under this OU, for either version; the method must return null
            // and leave no user behind.
            details.m_strUserOUPath = "CN=Nowhere";
            string name = NewName();
            Assert.Null(new CreateMailbox().createActiveDirUser(details, name));
            Assert.Null(DirectoryUser(name));
        }

        [Fact]
        public void TheMailStoreIsCheckedInTheGivenDomainByItsWholeName()
        {
            // connectToExchange answers with a code string rather than an exception.
            Func<string, string, string> check = (domain, store) => new CheckExchangeValidation().connectToExchange("localhost", domain, store, "CN=admin,DC=example,DC=com", "Secret1");
            Assert.Equal("DOMAIN_NAME_INVALID", check("nowhere.invalid", "Mailbox Database"));

            // A mail-enabled user without a mailbox (no mailNickname, no homeMDB) is passed over.
            DirectoryEntry user = new DirectoryEntry("LDAP://example.com/CN=Users,DC=example,DC=com", "CN=admin,DC=example,DC=com", "Secret1").Children.Add("CN=" + NewName(), "user");
            // Only objectClass, objectCategory and mail are set, so the user has an address but no
            // mailbox attributes.
            user.Properties["objectClass"].Value = "user";
            user.Properties["objectCategory"].Value = "person";
            user.Properties["mail"].Value = "nobox@example.com";
            // CommitChanges writes the entry to the directory before the checks run.
            user.CommitChanges();
            Assert.Equal("MAILSTORE_NAME_NOT_FOUND", check("example.com", "No Such Store"));
            // "Mailbox" is a part of the store name "Mailbox Database", not a store.
            Assert.Equal("MAILSTORE_NAME_NOT_FOUND", check("example.com", "Mailbox"));
            // Only the store's whole name is accepted.
            Assert.Equal("NO_ERROR", check("example.com", "Mailbox Database"));
        }

        [Fact]
        public void WrongAdminPasswordAndUnreachableServerAreRefusedInTheDetailsDialog()
        {
            Ui.Run(() =>
            {
                using (DialogAnswerer answerer = new DialogAnswerer(form =>
                {
                    // The mailbox details dialog gets its three path boxes filled before OK; every
                    // other dialog only gets OK.
                    if (form is MaiboxDtlsFrm)
                        foreach (string box in new[] { "txtHomeMDBPath", "txtHomeMTAPath", "txtHomeServerName" })
                            form.Controls.Find(box, true)[0].Text = "CN=" + box;
                    Ui.Click(form, "OK");
                }))
                {
                    ExchangeDtlsForm details = new ExchangeDtlsForm();
                    details.Show();
                    // Fills the details boxes from values, which holds a box name followed by its
                    // text, so i steps by two; then it presses OK.
                    Action<string, string> ok = (host, password) =>
                    {
                        string[] values = { "txtNameofServer", host, "txtNameofDomain", host, "txtNameofMailStore", "Mailbox Database", "txtUsrName", "CN=admin,DC=example,DC=com",
                            "txtPwd", password, "txtSysMailboxPath", "Users", "txtOUPath", "CN=Users", "txtExchServerName", "EXCH01" };
                        for (int i = 0; i < values.Length; i += 2)
                            Ui.Field<TextBox>(details, values[i]).Text = values[i + 1];
                        Ui.Field<Button>(details, "btnOk").PerformClick();
                    };

                    // Each refused attempt leaves an alert, and the dialog stays open with
                    // m_bIsSuccessfull false.
                    ok("example.com", "wrong");
                    Assert.StartsWith("User name or password is invalid.", answerer.Alerts.Last());
                    ok("nowhere.invalid", "Secret1");
                    Assert.Contains("The server is not operational.", answerer.Alerts.Last());
                    Assert.False(details.m_bIsSuccessfull);
                    Assert.True(details.Visible);

                    // With good details the dialog records success and the Exchange version it
                    // found.
                    ok("example.com", "Secret1");
                    Assert.True(details.m_bIsSuccessfull);
                    Assert.Equal("exch2010", details.m_strExchVer);
                }
            });
        }
    }
}
