/*
 * Dialog that shows the file ErrorWarnings.log from the application's startup folder. On load, the
 * View button is disabled if the file is absent. Clicking View reads every line into the text box
 * and then disables the button, so one form loads the file at most once. Read errors are shown as
 * an alert rather than thrown.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    public partial class FrmLog : Form
    {
        private IContainer components = null;
        private TextBox txtLogView;
        private Panel pnlAction;
        private Button btnClose;
        public Button btnView;

        #region Constructor and Destructor

        public FrmLog()
        {
            InitializeComponent();
        }

        #endregion Constructor and Destructor

        #region Event Handler Functions

        private void btnView_Click(object sender, System.EventArgs e)
        {
            try
            {
                // The file is checked again at click time, and a missing file returns silently
                // without touching the text box.
                if (!File.Exists(Path.Combine(Application.StartupPath, "ErrorWarnings.log")))
                {
                    return;
                }
                using (StreamReader rdrInputFile = new StreamReader(Path.Combine(Application.StartupPath, "ErrorWarnings.log")))
                {
                    int i = 0;

                    System.Collections.ArrayList arrlst = new System.Collections.ArrayList();

                    string strLine;
                    while ((strLine = rdrInputFile.ReadLine()) != null)
                    {
                        arrlst.Add(strLine);
                        i = i + 1;
                    }

                    // The collected lines become a string[], so an empty file gives an empty array
                    // and clears the text box.
                    string[] ret = arrlst.ToArray(Type.GetType("System.String")) as string[];

                    txtLogView.Lines = ret;

                    // This runs only after a successful read, so an exception leaves the button
                    // enabled for another try.
                    btnView.Enabled = false;
                }
            }
            catch (System.Exception ex)
            {
                // Failures such as a locked or unreadable file end up here and are shown to the
                // user instead of closing the form.
                PrinoVex.Gadgets.Util.ShowAlert(MessageClass.strAppTitle, ex.Message);
            }
        }

        private void btnClose_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        private void FrmLog_Load(object sender, EventArgs e)
        {
            if (!File.Exists(Path.Combine(Application.StartupPath, "ErrorWarnings.log")))
            {
                btnView.Enabled = false;
            }
        }

        #endregion Event Handler Functions

        #region Cleaning Up

        /// <summary>
        /// Designer components are released only on an explicit dispose, and then the base form
        /// frees its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion Cleaning Up
    }
}
