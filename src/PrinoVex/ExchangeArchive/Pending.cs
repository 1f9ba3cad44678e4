// Members of the NSF readers that the NSF-readers issue (3) and the Office 365 issue (5) fill; declared here so the tree builds.
using System;
using Domino;

namespace PrinoVex.ExchangeArchive
{
    partial class NsfToPstConversion
    {
        private string getAttachment(NotesDocument doc, string folderName, string attachmentPath) { throw new NotImplementedException(); }
        private bool addMailTableData(string attachmentPath, NotesDocument doc, int parentId, string folderName, string folderPath) { throw new NotImplementedException(); }
    }
}
