/*
 * Starts MainForm on the shared window thread, answers its dialogs with DialogAnswerer, and then
 * checks the saved app settings and the window. The stored admin ID is set beforehand to choose
 * the path: an empty one makes construction ask for credentials, while a set one skips that
 * dialog. Every other dialog is answered with OK, or with the button text a test picks.
 */
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PrinoVex.ExchangeArchive.Tests
{
    /// <summary>
    /// The program's start, the admin credentials, Home/Migration and Exit, through MainForm as Main runs it.
    /// </summary>
    [Collection("Windows")]
    public class StartTests
    {
        [Fact]
        public void FirstStartAsksForCredentialsSavesThemAndShowsTheDemoWindow()
        {
            // An empty ID is what makes the start ask for credentials.
            Ui.SetAppSetting("ImpersonatedUserID", "");
            Ui.Run(() =>
            {
                // Fills in and confirms the credentials dialog; every other box, such as the demo
                // notice, is dismissed with OK.
                using (DialogAnswerer answerer = new DialogAnswerer(form =>
                {
                    if (form is ExchangeUserCredentials)
                    {
                        form.Controls.Find("txtUserID", true)[0].Text = "admin@example.com";
                        form.Controls.Find("txtPassword", true)[0].Text = "Secret1";
                        ((Button)form.Controls.Find("btnOk", true)[0]).PerformClick();
                    }
                    else
                        Ui.Click(form, "OK");
                }))
                {
                    MainForm main = new MainForm();
                    main.Show();
                    Application.DoEvents();

                    Assert.Equal("PrinoVex Mail Migration 2010 v1.0 - Demo Version", main.Text);
                    Assert.Contains("Admin Credentials", answerer.Titles);
                    Assert.Contains(answerer.Alerts, a => a.StartsWith("Demo Version allows only 5 NSF file"));
                    // The entered values are saved to the app settings, where ConfigurationManager
                    // reads them back.
                    Assert.Equal("admin@example.com", ConfigurationManager.AppSettings["ImpersonatedUserID"]);
                    Assert.Equal("Secret1", ConfigurationManager.AppSettings["ImpersonatedUserPassword"]);

                    // Saved credentials: the next start does not ask again.
                    answerer.Titles.Clear();
                    // Constructing the form alone would raise the prompt, so no Show is needed for
                    // this check.
                    MainForm second = new MainForm();
                    Assert.DoesNotContain("Admin Credentials", answerer.Titles);
                    second.Dispose();
                    main.Dispose();
                }
            });
        }

        [Fact]
        public void CancelledCredentialsSaveNothing()
        {
            Ui.SetAppSetting("ImpersonatedUserID", "");
            Ui.Run(() =>
            {
                using (new DialogAnswerer(form =>
                {
                    if (form is ExchangeUserCredentials)
                    {
                        form.Controls.Find("txtUserID", true)[0].Text = "other@example.com";
                        ((Button)form.Controls.Find("btnCancel", true)[0]).PerformClick();
                    }
                    else
                        Ui.Click(form, "OK");
                }))
                {
                    new MainForm().Dispose();
                }
            });
            // Cancel leaves the ID empty even though one was typed.
            Assert.Equal("", ConfigurationManager.AppSettings["ImpersonatedUserID"]);
        }

        [Fact]
        public void HomeAndMigrationToggleThePagesAndExitAsksFirst()
        {
            // A stored ID skips the credentials dialog.
            Ui.SetAppSetting("ImpersonatedUserID", "admin@example.com");
            string migrationXml = Path.Combine(Application.StartupPath, "Migration.xml");
            // Removed first so that the later existence checks see only the file this test writes.
            File.Delete(migrationXml);
            Ui.Run(() =>
            {
                // Captured by the handler, so reassigning it changes the button clicked on the
                // next dialog.
                string answer = "OK";
                using (DialogAnswerer answerer = new DialogAnswerer(form => Ui.Click(form, answer)))
                {
                    MainForm main = new MainForm();
                    main.Show();
                    Application.DoEvents();
                    ToolStripButton home = main.toolStrpHomeBtn, migration = main.toolStrpMigrationBtn;
                    // The home page shows on start, so its button starts disabled.
                    Assert.False(home.Enabled);

                    migration.PerformClick();
                    Assert.IsType<OptionUsrControls>(main.pnlMainBody.Controls.Cast<Control>().Single());
                    Assert.True(home.Enabled);
                    Assert.False(migration.Enabled);

                    home.PerformClick();
                    Assert.Equal("WelCome", main.pnlMainBody.Controls.Cast<Control>().Single().Name);
                    Assert.False(home.Enabled);
                    Assert.True(migration.Enabled);

                    File.WriteAllText(migrationXml, "<Migrator />");
                    answer = "No";
                    // Answering No to the exit question keeps the window open and leaves
                    // Migration.xml in place.
                    main.Close();
                    Assert.True(main.Visible);
                    Assert.True(File.Exists(migrationXml));
                    Assert.Contains("Are you sure, you like to close this application ?", answerer.Alerts);

                    answer = "Yes";
                    // Answering Yes closes and disposes the window and deletes Migration.xml.
                    main.Close();
                    Assert.True(main.IsDisposed);
                    Assert.False(File.Exists(migrationXml));
                }
            });
        }
    }
}
