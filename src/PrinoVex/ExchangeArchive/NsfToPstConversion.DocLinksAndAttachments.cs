/*
 * Writes each doclink in a Notes mail's Body item to a small .ndl text file under
 * m_strAttachmentPath, and extracts the mail's $FILE attachments to disk. readDocLinkMails walks
 * the Body's doclinks and passes each link's fields to createNDLFile, collecting the file paths it
 * returns. getAttachment returns the paths it extracted as one ";"-joined string. Each method
 * catches and logs its own exceptions to m_objLogFile, so a failure gives a null or partial result
 * instead of an exception to the caller.
 */
using System;
using System.IO;
using System.Collections;
using Domino;
using log4net;
using System.Runtime.CompilerServices;

namespace PrinoVex.ExchangeArchive
{
    internal partial class NsfToPstConversion
    {
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void readDocLinkMails(NotesDocument CurDocInbox, string Subject, out ArrayList NDLPathList)
        {
            NotesRichTextItem objRichTextItem = null;
            NotesRichTextNavigator objRichTextNav = null;
            NotesRichTextDoclink objDocLink = null;

            string st_strServerName, st_strDisplayComment;
            string st_strDBReplicaID, st_strViewUNID, st_strDocUNID;
            // The list is created before the try, so the caller always gets a list: empty when
            // there are no doclinks, partial after a failure.
            NDLPathList = null;
            NDLPathList = new ArrayList();

            string strNDLFilePath = null;
            try
            {
                // If Body is missing or is not rich text, this or the next call throws, and the
                // outer catch logs the error together with the subject.
                objRichTextItem = (NotesRichTextItem)CurDocInbox.GetFirstItem("Body");
                objRichTextNav = objRichTextItem.CreateNavigator();

                // False when the Body holds no doclink, so the method returns the empty list.
                bool blFindDoclink = objRichTextNav.FindFirstElement(RT_ELEM.RTELEM_TYPE_DOCLINK);

                if (blFindDoclink == true)
                {
                    objDocLink = (NotesRichTextDoclink)objRichTextNav.GetFirstElement(RT_ELEM.RTELEM_TYPE_DOCLINK);
                    while (objDocLink != null)
                    {
                        // An empty server hint is passed as "Local"; createNDLFile writes any
                        // other hint into the file.
                        if (objDocLink.ServerHint == "")
                        {
                            st_strServerName = "Local";
                        }
                        else
                        {
                            st_strServerName = objDocLink.ServerHint;
                        }

                        st_strDisplayComment = objDocLink.DisplayComment;
                        string st_strHotSpotText = objDocLink.HotSpotText;
                        st_strDBReplicaID = objDocLink.DBReplicaID;
                        st_strViewUNID = objDocLink.ViewUNID;
                        st_strDocUNID = objDocLink.DocUNID;

                        // createNDLFile catches its own errors and leaves the path null in that
                        // case, so a bad link adds a null entry and the loop goes on to the next
                        // link.
                        createNDLFile(st_strServerName, st_strDBReplicaID, st_strViewUNID, st_strDocUNID, st_strDisplayComment, out strNDLFilePath);
                        NDLPathList.Add(strNDLFilePath);

                        try
                        {
                            // The loop ends when the navigator returns null or throws past the
                            // last doclink; break keeps the paths already collected.
                            objDocLink = (NotesRichTextDoclink)objRichTextNav.GetNextElement(RT_ELEM.RTELEM_TYPE_DOCLINK, 1);
                        }
                        catch (Exception)
                        {
                            break;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> readDocLinkMails() : " + Ex.Message);
                m_objLogFile.Error(" Stack Strace : " + Ex.StackTrace);
                m_objLogFile.Debug("Subject Name :: " + Subject);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void createNDLFile(string ServerHint, string DBReplicaID, string ViewUNID, string DocUNID, string DisplayComment, out string NDLPath)
        {
            NDLPath = null;
            string st_strNotesFileName = null;
            try
            {
                // The file name uses the DocUNID before reformatting, so two links to the same
                // document write the same file, and the later one overwrites the earlier.
                st_strNotesFileName = DocUNID + ".ndl";
                // Example trace: a 16-character replica ID "ABCDEF0112345678" becomes
                // "ABCDEF01:12345678".
                DBReplicaID = DBReplicaID.Insert(8, ":");
                ViewUNID = ViewUNID.Insert(8, ":");
                // With a 32-character UNID, the three inserts give 8 chars, ":", 8 chars, "-ON", 8
                // chars, ":", 8 chars; "0123456789ABCDEF0123456789ABCDEF" becomes
                // "01234567:89ABCDEF-ON01234567:89ABCDEF". An ID too short for an insert position
                // throws, and NDLPath stays null.
                ViewUNID = ViewUNID.Insert(17, "-ON");
                ViewUNID = ViewUNID.Insert(28, ":");
                DocUNID = DocUNID.Insert(8, ":");
                DocUNID = DocUNID.Insert(17, "-ON");
                DocUNID = DocUNID.Insert(28, ":");

                NDLPath = Path.Combine(m_strAttachmentPath, st_strNotesFileName);

                StreamWriter objSWriter = new StreamWriter(NDLPath);
                objSWriter.WriteLine("<NDL>");
                objSWriter.WriteLine("<REPLICA " + DBReplicaID + ">");
                // "Local" is the value readDocLinkMails passes for an empty server hint, so such
                // links get no HINT line.
                if (ServerHint != "Local") objSWriter.WriteLine("<HINT>" + ServerHint + "</HINT>");
                objSWriter.WriteLine("<VIEW OF" + ViewUNID + ">");
                objSWriter.WriteLine("<NOTE OF" + DocUNID + ">");
                objSWriter.WriteLine("<REM>" + DisplayComment + "</REM>");
                objSWriter.WriteLine("</NDL>");
                objSWriter.Flush();
                objSWriter.Close();
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> createNDLFile() : " + Ex.Message);
                m_objLogFile.Error(" Stack Strace : " + Ex.StackTrace);
            }
        }

        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private void readRichTextBody(NotesDocument CurDocInbox, out string RichTextBody)
        {
            RichTextBody = null;
            NotesRichTextItem objRichTextItem = null;
            NotesRichTextNavigator objRtnav = null;
            try
            {
                // RichTextBody is assigned only to null, before this try; these navigator calls
                // only move the position inside the Body.
                objRichTextItem = (NotesRichTextItem)CurDocInbox.GetFirstItem("Body");
                objRtnav = objRichTextItem.CreateNavigator();
                objRtnav.FindFirstElement(RT_ELEM.RTELEM_TYPE_OLE);
                objRtnav.FindFirstElement(RT_ELEM.RTELEM_TYPE_TEXTPARAGRAPH);
                objRtnav.FindFirstElement(RT_ELEM.RTELEM_TYPE_TEXTRUN);
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> readDocLinkMails() : " + Ex.Message);
                m_objLogFile.Error(" Stack Strace : " + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Extracts the files of the document's $FILE items into attachmentPath\folderName and returns
        /// their paths joined with ";", or null when none was extracted. A name already there goes into
        /// a new Dup_N folder instead (N counts on over the whole run).
        /// </summary>
        [MethodImplAttribute(MethodImplOptions.NoInlining)]
        private string getAttachment(NotesDocument docAttachment, string folderName, string attachmentPath)
        {
            string filePaths = null;
            try
            {
                string dirPath = Path.Combine(attachmentPath, folderName);
                // Items comes back as an object array; only items named $FILE are used, in any
                // letter case.
                foreach (NotesItem item in (object[])docAttachment.Items)
                {
                    if (item.Name.ToUpper() != "$FILE")
                    {
                        continue;
                    }
                    foreach (object value in (object[])item.Values)
                    {
                        // Only the file name is kept, so the extraction stays inside dirPath.
                        string fileName = Path.GetFileName(value.ToString());
                        NotesEmbeddedObject embObject = docAttachment.GetAttachment(value.ToString());
                        // Values that name no attachment on the document, or reduce to an empty,
                        // "." or ".." file name, are skipped.
                        if (embObject == null || string.IsNullOrEmpty(fileName) || fileName == "." || fileName == "..")
                        {
                            continue;
                        }
                        string filePlace = dirPath;
                        if (File.Exists(Path.Combine(filePlace, fileName)))
                        {
                            // m_siAttachCnt is shared across calls; if it is 3, the file goes to
                            // dirPath\Dup_3 and the counter becomes 4, so each clash gets its own
                            // folder.
                            filePlace = Path.Combine(dirPath, "Dup_" + m_siAttachCnt++);
                        }
                        // Creates dirPath or the Dup_N folder as needed; an existing folder is
                        // left as is.
                        Directory.CreateDirectory(filePlace);
                        embObject.ExtractFile(Path.Combine(filePlace, fileName));
                        // The first path starts the string and each later one is appended after
                        // ";", giving "a;b" for two files.
                        filePaths = (filePaths == null ? "" : filePaths + ";") + Path.Combine(filePlace, fileName);
                    }
                }
            }
            catch (Exception Ex)
            {
                m_objLogFile.Error("NsfToPstConversion class -> getAttachment() : " + Ex.Message);
                m_objLogFile.Error(" Stack Strace : " + Ex.StackTrace);
                // On any failure the whole result is null, even though files already extracted
                // stay on disk.
                return null;
            }
            return filePaths;
        }
    }
}
