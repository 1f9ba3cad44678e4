using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Domino;
using log4net;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Reads an NSF file into a BulkNSFClass for the bulk grid: the preview (View) and the NSF to PST / Exchange jobs.
    /// </summary>
    internal class BulkNSFManager
    {
        private BulkMigrationUsrCntrl m_objBulkMigrationUsrCntrl;

        public static ILog m_objLogFile = LogManager.GetLogger("BulkNSFManager");

        public BulkNSFManager(BulkMigrationUsrCntrl p_objBulkMigrationUsrCntrl)
        {
            m_objBulkMigrationUsrCntrl = p_objBulkMigrationUsrCntrl;
        }

        /// <summary>
        /// Opens the NSF with a Notes session initialised with the Lotus Notes password and reads the categories of
        /// the control's ExportFilter (every category when it has none). When the password is refused or the file
        /// cannot be opened, the user is told and the tables stay null.
        /// </summary>
        public BulkNSFClass ReadNsf(string nsfPath)
        {
            ExportFilterOptions objExportFilter = m_objBulkMigrationUsrCntrl.ExportFilter;
            if (objExportFilter == null)
            {
                objExportFilter = new ExportFilterOptions();
                objExportFilter.MailSelected = objExportFilter.ContactSelected = objExportFilter.CalendarSelected = objExportFilter.ToDoSelected = true;
            }
            NotesDatabase objDatabase = null;
            try
            {
                NotesSession objNotesSession = new NotesSessionClass();
                objNotesSession.Initialize(MessageClass.objMailForm.m_objConfigureDtls.m_strNotesPassword);
                objDatabase = objNotesSession.GetDatabase("", nsfPath, false);
                if (objDatabase == null)
                {
                    PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "The NSF file " + nsfPath + " cannot be opened.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
                }
            }
            catch (COMException ex)
            {
                // Initialize refuses a wrong (or not yet given) Notes ID password.
                m_objLogFile.Error("BulkNSFManager class -> ReadNsf() : " + ex.Message);
                PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "The Lotus Notes password is not correct. Please give the Notes ID password under Options -> Lotus Notes Password.", PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("BulkNSFManager class -> ReadNsf() : " + ex.Message + ex.StackTrace);
                PrinoVex.Gadgets.Util.ShowAlert(MessageClass.CompanyName, MessageClass.strAppTitle, "The NSF file " + nsfPath + " cannot be read.\n\nError : " + ex.Message, PrinoVex.Gadgets.Choice.OK, PrinoVex.Gadgets.IconType.ERROR);
            }
            BulkNSFClass objNSFClass = new BulkNSFClass(objDatabase, objExportFilter);
            objNSFClass.strNSFName = nsfPath;
            // The exporters delete this folder when they are done (BulkExportToExchangeMailBox names it the same way).
            objNSFClass.attachmentPath = Path.Combine(Application.StartupPath, Path.GetFileNameWithoutExtension(nsfPath));
            if (objDatabase != null)
            {
                objNSFClass.readNsf();
            }
            return objNSFClass;
        }
    }
}
