/*
 * Loads seven folder-name boxes from appSettings and, on Save, writes each trimmed value back
 * under the key in that box's Tag, saves the executable's config, calls RefreshAppSettings and
 * closes with OK. Both handlers walk the FolderTextBoxes array, so only boxes listed there are
 * read or written.
 */
using System;
using System.Configuration;
using System.Windows.Forms;
using log4net;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Edits the folder names the migrations read from the program's .config (each text box's Tag is its
    /// appSettings key); Save writes them and makes them visible to the running program, Cancel keeps them.
    /// </summary>
    public partial class FolderMapping : Form
    {
        public static ILog m_objLogFile = LogManager.GetLogger("FolderMapping");

        public FolderMapping()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Builds a new array on each call; every box listed here needs a string Tag, because any
        /// other Tag type makes the casts throw.
        /// </summary>
        private TextBox[] FolderTextBoxes
        {
            get { return new TextBox[] { txtInbox, txtSentItems, txtDrafts, txtDeletedItems, txtJunkEmail, txtOtherFolder, txtContact }; }
        }

        private void FolderMapping_Load(object sender, EventArgs e)
        {
            foreach (TextBox txtFolder in FolderTextBoxes)
            {
                // A key missing from the config gives null, which leaves the box empty.
                txtFolder.Text = ConfigurationManager.AppSettings[(string)txtFolder.Tag];
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            try
            {
                Configuration objConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                foreach (TextBox txtFolder in FolderTextBoxes)
                {
                    // Remove first, because Add on an existing key appends the new value after a
                    // comma instead of replacing it.
                    objConfig.AppSettings.Settings.Remove((string)txtFolder.Tag);
                    objConfig.AppSettings.Settings.Add((string)txtFolder.Tag, txtFolder.Text.Trim());
                }
                objConfig.Save(ConfigurationSaveMode.Modified);
                PrinoVex.Gadgets.Util.RefreshAppSettings();
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
            catch (Exception ex)
            {
                // A failure before DialogResult is set leaves the form open with the user's edits.
                m_objLogFile.Error("FolderMapping class -> btnSave_Click() :: " + ex.Message);
                PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, ex.Message, PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
            }
        }
    }
}
