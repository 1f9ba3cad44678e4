using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using log4net;
using PrinoVex.ExportToExchange;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// The progress and report window of a migration run. grdvwCurrent holds one row per NSF or mailbox (column 0 the
    /// name without extension) that the back ends update and move to grdvwComplete; m_objReportDataTable gets one row
    /// per migrated mailbox and is kept in MigrationReport.xml for View Report.
    /// </summary>
    public partial class StatusReport : Form
    {
        public DataTable m_objReportDataTable;
        public static ILog m_objLogFile = LogManager.GetLogger("StatusReport class");
        private string m_strOptionSelected;

        /// <summary>
        /// The file beside the program that keeps the report rows of every run.
        /// </summary>
        internal static string ReportFilePath
        {
            get { return Path.Combine(Application.StartupPath, "MigrationReport.xml"); }
        }

        public StatusReport(string p_strOptionSelected)
        {
            InitializeComponent();
            m_strOptionSelected = p_strOptionSelected;
            createStatusColumns();

            // The back ends add 9 values: mailbox, mails, contacts, calendars, tasks, journals, size, time, status;
            // the migration and its date are filled by default.
            m_objReportDataTable = new DataTable("Report");
            foreach (string strColumn in new string[] { "Mailbox", "Mails", "Contacts", "Calendars", "Tasks", "Journals", "Size", "Time", "Status" })
            {
                m_objReportDataTable.Columns.Add(strColumn, typeof(String));
            }
            m_objReportDataTable.Columns.Add("Migration", typeof(String)).DefaultValue = p_strOptionSelected;
            m_objReportDataTable.Columns.Add("Date", typeof(String)).DefaultValue = DateTime.Now.ToString("yyyy-MM-dd HH:mm");
        }

        /// <summary>
        /// The columns the back end of the option writes: image cells per category for PST and Exchange, the
        /// authentication image and text counts for Office 365.
        /// </summary>
        private void createStatusColumns()
        {
            bool bIsOnline = m_strOptionSelected == CommonUtils.EnumConvSelected.NsfToExchangeOnline.ToString() || m_strOptionSelected == CommonUtils.EnumConvSelected.DominoToExchangeOnline.ToString();
            grdvwCurrent.Columns.Add("colMailbox", "Mailbox");
            if (bIsOnline)
            {
                addImageColumn("colAuthenticate", "Authenticate");
                foreach (string strColumn in new string[] { "Mails", "Contacts", "Calendars", "Tasks", "Journals", "Upload Rate" })
                {
                    grdvwCurrent.Columns.Add("col" + strColumn.Replace(" ", ""), strColumn);
                }
            }
            else
            {
                foreach (string strColumn in new string[] { "Mails", "Contacts", "Calendars", "Tasks" })
                {
                    addImageColumn("col" + strColumn, strColumn);
                }
            }
            grdvwComplete.Columns.Add("colCompMailbox", "Mailbox");
            foreach (string strColumn in bIsOnline ? new string[] { "Mails", "Contacts", "Calendars", "Tasks", "Journals", "Size", "Time" } : new string[] { "Mails", "Contacts", "Calendars", "Tasks" })
            {
                grdvwComplete.Columns.Add("colComp" + strColumn, strColumn);
            }
        }

        private void addImageColumn(string p_strName, string p_strHeader)
        {
            DataGridViewImageColumn objColumn = new DataGridViewImageColumn();
            objColumn.Name = p_strName;
            objColumn.HeaderText = p_strHeader;
            // An image cell not yet set shows nothing instead of the missing-image mark.
            objColumn.DefaultCellStyle.NullValue = null;
            grdvwCurrent.Columns.Add(objColumn);
        }

        /// <summary>
        /// Adds the report rows of this run to the report file.
        /// </summary>
        internal void saveReport()
        {
            try
            {
                DataTable objReport = m_objReportDataTable.Clone();
                if (File.Exists(ReportFilePath))
                {
                    objReport.ReadXml(ReportFilePath);
                }
                objReport.Merge(m_objReportDataTable);
                objReport.WriteXml(ReportFilePath, XmlWriteMode.WriteSchema);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("StatusReport class -> saveReport() : " + ex.Message + ex.StackTrace);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void StatusReport_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The back ends write into this window until the run ends, which enables OK.
            if (!btnOk.Enabled && e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
            }
        }
    }
}
