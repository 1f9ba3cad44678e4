/*
 * Builds three .msg files as compound files and drives the import form on the UI thread against a
 * new PST. It then reopens the PST to check that subject, To, CC and body of each mail arrived.
 * Dialogs are answered through a DialogAnswerer, whose collected Alerts are asserted. The second
 * test checks that Import with no folder chosen only alerts.
 */
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using OpenMcdf;
using Redemption;
using Xunit;

namespace PrinoVex.ExchangeArchive.Tests
{
    /// <summary>
    /// Actions → Import MSG: MailImportForm reads a folder of .msg files and adds them to a PST.
    /// </summary>
    [Collection("Windows")]
    public class MailImportTests
    {
        [Fact]
        public void ImportsAFolderOfMsgFilesIntoThePst()
        {
            // One random temp folder holds the .msg files and the PST, so the final recursive
            // delete removes both.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            for (int i = 1; i <= 3; i++)
            {
                // Each mail gets four ASCII streams, numbered by i; the closing asserts read them
                // back as Subject, To, CC and Body.
                using (RootStorage msg = RootStorage.Create(Path.Combine(folder, "mail" + i + ".msg")))
                {
                    WriteStream(msg, "__substg1.0_0E1D001E", "Subject " + i);
                    WriteStream(msg, "__substg1.0_0E04001E", "to" + i + "@example.com");
                    WriteStream(msg, "__substg1.0_0E03001E", "cc" + i + "@example.com");
                    WriteStream(msg, "__substg1.0_1000001E", "Body " + i);
                }
            }
            string pst = Path.Combine(folder, "target.pst");
            // Redemption creates the PST when it is missing, so the form later opens an existing
            // store.
            new RDOSession().LogonPstStore(pst);

            Ui.Run(() =>
            {
                // The PST picker, whose title starts with "Select the Outlook", is answered with
                // Open; every other dialog, including the result alert, with OK.
                using (DialogAnswerer answerer = new DialogAnswerer(form => Ui.Click(form, form.Text.StartsWith("Select the Outlook") ? "Open" : "OK")))
                using (MailImportForm import = new MailImportForm())
                {
                    import.Show();
                    import.selectDestMsgFolder.SelectedPath = folder;
                    // Presetting FileName makes the dialog opened by btnSelectPst return this PST
                    // when answered with Open.
                    Ui.Field<OpenFileDialog>(import, "openPSTFileDialog").FileName = pst;
                    Ui.Field<Button>(import, "btnBrowseFolder").PerformClick();
                    Ui.Field<Button>(import, "btnSelectPst").PerformClick();
                    Ui.Field<Button>(import, "btnImport").PerformClick();

                    // These asserts run right after the click, so the import must have finished,
                    // at 100 percent, by the time PerformClick returns.
                    Assert.Contains("File(s) imported successfully.", answerer.Alerts);
                    Assert.Equal(100, Ui.Field<ProgressBar>(import, "prgbarMailImport").Value);
                }
            });

            // Ordering by subject keeps the expected arrays independent of the import order.
            RDOMail[] mails = new RDOSession().LogonPstStore(pst).GetDefaultFolder(rdoDefaultFolders.olFolderInbox).Items.OrderBy(m => m.Subject).ToArray();
            Assert.Equal(new[] { "Subject 1", "Subject 2", "Subject 3" }, mails.Select(m => m.Subject));
            Assert.Equal(new[] { "to1@example.com", "to2@example.com", "to3@example.com" }, mails.Select(m => m.To));
            Assert.Equal(new[] { "cc1@example.com", "cc2@example.com", "cc3@example.com" }, mails.Select(m => m.CC));
            Assert.Equal(new[] { "Body 1", "Body 2", "Body 3" }, mails.Select(m => m.Body));
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ImportWithoutAFolderShowsTheAlert()
        {
            Ui.Run(() =>
            {
                using (DialogAnswerer answerer = new DialogAnswerer(form => Ui.Click(form, "OK")))
                using (MailImportForm import = new MailImportForm())
                {
                    import.Show();
                    Ui.Field<Button>(import, "btnImport").PerformClick();
                    Assert.Equal(new[] { "Please select the folder having .MSG file(s)." }, answerer.Alerts);
                }
            });
        }

        static void WriteStream(RootStorage msg, string name, string value)
        {
            // The bytes are written with no terminating zero byte.
            byte[] data = Encoding.ASCII.GetBytes(value);
            using (CfbStream stream = msg.CreateStream(name))
                stream.Write(data, 0, data.Length);
        }
    }
}
