using System.Data;
using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// The progress and report window of a migration run (filled by the filter-page issue).
    /// </summary>
    public class StatusReport : Form
    {
        public DataGridView grdvwCurrent = new DataGridView();
        public DataGridView grdvwComplete = new DataGridView();
        public DataGridView dataGridView1 = new DataGridView();
        public DataTable m_objReportDataTable = new DataTable();
        public Button btnOk = new Button();
    }
}
