// Members of the NSF readers that the NSF-readers issue (3) fills; declared here so the tree builds.
using System;
using Domino;

namespace PrinoVex.ExchangeArchive
{
    internal partial class NSFClass
    {
        private void AddBlankToDoTable(string entryId) { throw new NotImplementedException(); }
        private void AddBlankCalendarTable(string folderName) { throw new NotImplementedException(); }
        private void AddBlankContactTable() { throw new NotImplementedException(); }
        private void createContactTable() { throw new NotImplementedException(); }
        private void addContactTableData(NotesView view, ref NotesDocument doc) { throw new NotImplementedException(); }
        private void addCalendarTableData(NotesView view, ref NotesDocument doc, string attachmentPath) { throw new NotImplementedException(); }
    }

    partial class BulkNSFClass
    {
        private void createContactTable() { throw new NotImplementedException(); }
        private void addContactTableData(NotesView view, ref NotesDocument doc) { throw new NotImplementedException(); }
        private void addIntoBlankMailTable(int parentId, string folderName, string folderPath) { throw new NotImplementedException(); }
    }
}
