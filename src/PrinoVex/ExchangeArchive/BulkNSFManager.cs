namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Reads an NSF file into a BulkNSFClass for the bulk grid (filled by the NSF readers issue).
    /// </summary>
    internal class BulkNSFManager
    {
        private BulkMigrationUsrCntrl m_objBulkMigrationUsrCntrl;

        public BulkNSFManager(BulkMigrationUsrCntrl p_objBulkMigrationUsrCntrl)
        {
            m_objBulkMigrationUsrCntrl = p_objBulkMigrationUsrCntrl;
        }

        public BulkNSFClass ReadNsf(string nsfPath)
        {
            throw new System.NotImplementedException("BulkNSFManager.ReadNsf");
        }
    }
}
