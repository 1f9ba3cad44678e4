/*
 * Loading the form fills the read-only grid from the report file at StatusReport.ReportFilePath,
 * or changes the heading when that file is missing. It then lists the full path of each error file
 * found under Unmigrated_Mails in the program folder. Picking a path in that list shows the file's
 * text in the box below it. Failures in either step are only logged, never shown to the user.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using log4net;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// The report of the migrations run: the rows the status reports kept in MigrationReport.xml, and the lists of
    /// unmigrated items (Unmigrated_Mails\&lt;mailbox&gt;\_Error.csv) written by the Office 365 jobs.
    /// </summary>
    public partial class ViewReportFrm : Form
    {
        public static ILog m_objLogFile = LogManager.GetLogger("ViewReportFrm class");

        public ViewReportFrm()
        {
            InitializeComponent();
        }

        private void ViewReportFrm_Load(object sender, EventArgs e)
        {
            try
            {
                if (File.Exists(StatusReport.ReportFilePath))
                {
                    DataTable objReport = new DataTable();
                    // DataTable.ReadXml cannot infer a schema, so the file must carry one inline.
                    // If it does not, the call throws and the catch below logs it, which also
                    // leaves the list of error files unfilled.
                    objReport.ReadXml(StatusReport.ReportFilePath);
                    grdReport.DataSource = objReport;
                }
                else
                {
                    lblReport.Text = "No migration has been run yet.";
                }
                string strErrorFolder = Path.Combine(Application.StartupPath, "Unmigrated_Mails");
                if (Directory.Exists(strErrorFolder))
                {
                    // The pattern has no wildcard, so it matches only files named exactly
                    // _Error.csv, at any depth of subfolders.
                    foreach (string strErrorFile in Directory.GetFiles(strErrorFolder, "_Error.csv", SearchOption.AllDirectories))
                    {
                        lstErrorFiles.Items.Add(strErrorFile);
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ViewReportFrm class -> ViewReportFrm_Load() : " + ex.Message + ex.StackTrace);
            }
        }

        private void lstErrorFiles_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The list items are the full path strings added on load. FileShare.ReadWrite lets
                // a file open while a job still writes to it.
                using (StreamReader objReader = new StreamReader(new FileStream((string)lstErrorFiles.SelectedItem, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    txtErrorFile.Text = objReader.ReadToEnd();
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("ViewReportFrm class -> lstErrorFiles_SelectedIndexChanged() : " + ex.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
