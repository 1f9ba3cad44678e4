using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// The report of the migrations run (filled by the filter-page issue).
    /// </summary>
    public class ViewReportFrm : Form
    {
        public ViewReportFrm()
        {
            throw new System.NotImplementedException("ViewReportFrm");
        }
    }
}
