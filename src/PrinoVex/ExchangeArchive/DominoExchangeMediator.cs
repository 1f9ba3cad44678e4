/*
 * Holds Exchange account and server settings and defines a mediator with three migration steps:
 * export to PST, create a mailbox user, and import an NSF into Exchange. The bulk mediator
 * implements each step by creating a new back-end object and casting the MigrationType to
 * BulkNSFClass, so any other subtype throws InvalidCastException. The steps share one piece of
 * state: the mailbox name saved by createMailboxUser is passed on by importNSFToExchnage, so that
 * call must come first on the same instance.
 */
using System.Windows.Forms;
using Microsoft.Exchange.WebServices.Data;
using System.DirectoryServices;
using System.Security.Principal;
using System.Security.Cryptography.X509Certificates;
using Microsoft.Exchange.WebServices.Autodiscover;

namespace PrinoVex.ExchangeArchive
{
    #region ExchangeInfoClass

    /// <summary>
    /// Each public string field is null until a caller sets it; createMailboxUser passes the whole
    /// instance to createActiveDirUser.
    /// </summary>
    public class ExchangeInfoClass
    {
        public string m_strUserName = null;
        public string m_strPassword = null;
        public string m_strServerName = null;
        public string m_strDomainName = null;
        public string m_strMailStoreName = null;
        public string m_strHomeMDBPath = null;
        public string m_strHomeMTAPath = null;
        public string m_strExchHomeServerName = null;
        public string m_strUserOUPath = null;
        public string m_strExchVer = null;
    }

    #endregion ExchangeInfoClass

    #region Class DominoExchangeMediator

    internal abstract class DominoExchangeMediator
    {
        public abstract void exportToPstFile(string message, MigrationType objMigrationType, StatusReport p_objStatusReport);
        public abstract void createMailboxUser(ExchangeInfoClass p_objExchInfo, string p_strMailBoxName, MigrationType p_objMigrationType);
        public abstract void importNSFToExchnage(string strExchServerName, string strExchDomainName, MigrationType objMigrationType, StatusReport p_objStatusReport);
    }

    #endregion Class DominoExchangeMediator

    #region Class BulkDominoExchangeMediator

    /// <summary>
    /// The mediator of the NSF file jobs: each step hands the NSF read by BulkNSFManager to its back end.
    /// </summary>
    internal class BulkDominoExchangeMediator : DominoExchangeMediator
    {
        /// <summary>
        /// Stays null until createMailboxUser runs on this instance, and importNSFToExchnage passes
        /// it on as it stands.
        /// </summary>
        private string m_strMailboxName;

        public override void exportToPstFile(string message, MigrationType objMigrationType, StatusReport p_objStatusReport)
        {
            // message is the destination folder of the PST file
            new BulkExportToPST().exportToPSTFile(message, (BulkNSFClass)objMigrationType, p_objStatusReport);
        }

        public override void createMailboxUser(ExchangeInfoClass p_objExchInfo, string p_strMailBoxName, MigrationType p_objMigrationType)
        {
            // Overwrites any name kept from an earlier call, so a later import targets only the
            // most recent mailbox.
            m_strMailboxName = new CreateMailbox().createActiveDirUser(p_objExchInfo, p_strMailBoxName);
        }

        public override void importNSFToExchnage(string strExchServerName, string strExchDomainName, MigrationType objMigrationType, StatusReport p_objStatusReport)
        {
            // Uses the server and domain from the arguments rather than an ExchangeInfoClass, plus
            // the mailbox name stored by createMailboxUser.
            new BulkExportToExchangeMailBox().importNSFToMailbox((BulkNSFClass)objMigrationType, strExchServerName, strExchDomainName, p_objStatusReport, m_strMailboxName);
        }
    }

    #endregion Class BulkDominoExchangeMediator
}
