using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Step 3 of the wizard: the filter options and the start of the migration (filled by the filter-page issue).
    /// </summary>
    public class FilterUsrCntrl : UserControl
    {
        public string m_impersonatedUserName;
        public string m_impersonatedUserPassword;

        public FilterUsrCntrl(MainForm p_objMainForm, bool p_bResume)
        {
            throw new System.NotImplementedException("FilterUsrCntrl");
        }

        public FilterUsrCntrl(bool p_bIsDemo, string p_strOptionSelected, MainForm p_objMainForm)
        {
            throw new System.NotImplementedException("FilterUsrCntrl");
        }
    }
}
