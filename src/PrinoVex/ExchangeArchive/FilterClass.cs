/*
 * Holds switches that choose which item kinds a migration covers and which limits it applies.
 */
using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    #region Class FilterClass

    internal class FilterClass
    {
        #region Constructors

        /// <summary>
        /// Every category starts out selected, while the interval and exclusion flags keep the bool
        /// default of false.
        /// </summary>
        public FilterClass()
        {
            this.MailCategory = true;
            this.ContactsCategory = true;
            this.CalenderCategory = true;
            this.ToDoCategory = true;
        }

        #endregion Constructors

        #region Public Variables

        public bool MailCategory;
        public bool ContactsCategory;
        public bool CalenderCategory;
        public bool ToDoCategory;
        public bool MailInterval;
        public bool CalenderInterval;
        public bool ToDoInterval;
        public bool ExcludeSentItems;
        public bool ExcludeDeletedItems;

        #endregion Public Variables
    }

    #endregion Class FilterClass
}
