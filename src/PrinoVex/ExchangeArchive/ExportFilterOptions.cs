/*
 * Holds public fields that describe what to export, plus a holder that pairs those settings with a
 * ListDictionary so both can be passed as one object; nothing here checks or computes a value.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

namespace PrinoVex.ExchangeArchive
{
    public class ExportFilterOptions
    {
        public ExportFilterOptions()
        {
        }

        public bool MailSelected;

        public bool ContactSelected;

        public bool CalendarSelected;

        public bool ToDoSelected;

        public bool JournalSelected;

        public bool Email_DeletedItems;

        public bool Email_SentItems;

        /// <summary>
        /// None of the DateTime fields has an initializer, so each stays DateTime.MinValue until
        /// assigned.
        /// </summary>
        public DateTime Email_ReceivedOn_From;

        public DateTime Email_ReceivedOn_To;

        public DateTime Calendar_CreatedOn_From;

        public DateTime Calendar_CreatedOn_To;

        public DateTime ToDo_CreatedOn_From;

        public DateTime ToDo_CreatedOn_To;

        public bool EmailDateFilter;

        public bool CalendarDateFilter;

        public bool ToDoDateFilter;

		public bool ExcludeFoldersSelected;

		public string ExcludeFolders;

        public bool ExportSentItemsOnly;

        public bool AllowDocLinks;

		public bool DisableLineWrapper;

        public bool Drafts;

        public bool SentItems;

        public bool JunkMail;

        public bool Trash;

        public bool Inbox;

        /// <summary>
        /// This is the only initialized field, so a new instance has AllFolders true and every
        /// other bool false.
        /// </summary>
        public bool AllFolders = true;

		public bool HTML;

        public bool customFolder;

        public ArrayList folderNames;

        public string impersonatedUserName;

        public string impersonatedUserPassword;
    }

    public class ExportThreadData
    {
        public ExportThreadData()
        {
        }

        /// <summary>
        /// ListDictionary searches its entries one by one, so lookups slow as entries grow.
        /// </summary>
        public ListDictionary NSFList;

        public ExportFilterOptions FiltterOptions;
    }
}
