/*
 * Builds a chain of nested Exchange folders from a backslash-separated path under a well-known
 * root folder. It binds the root, then saves each path segment as a child of the folder reached
 * before it. When a save throws, it searches that parent for a folder with the same name, ignoring
 * case, and carries on from the match. Any error that no such match absorbs is logged, and the
 * result becomes null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Exchange.WebServices.Data;

namespace Office365Writer
{
    class Office365Folder
    {
        /// <summary>
        /// Create a Folder in Office 365
        /// </summary>
        internal Folder createFolders(ExchangeService p_ExchangeService, string p_FolderPath, string p_FolderType, WellKnownFolderName p_parentFolderRoot)
        {
            // Returns the deepest folder reached, or null when the service is null, the path is
            // empty, a bind or search throws, or a level can be neither saved nor found.
            Folder folderCreated = null;
            Folder parentFolder = null;

            try
            {
                if (p_ExchangeService != null)
                {
                    if (!string.IsNullOrEmpty(p_FolderPath))
                    {
                       // Bound once. From here on parentFolder moves to each saved or found
                       // folder, so every segment nests under the one before it.
                       parentFolder = Folder.Bind(p_ExchangeService, p_parentFolderRoot);
                       // Empty segments from leading, trailing or doubled separators are skipped
                       // by the check below, so "\A\\B\" creates A and then B under the root.
                       string[] folderPath = p_FolderPath.Split('\\');
                       if (folderPath != null)
                       {
                           for (int i = 0; i < folderPath.Length; i++)
                            {
                                string folderName = folderPath[i];

                                try
                                {
                                    if (!string.IsNullOrEmpty(folderName))
                                    {
                                        // Turns escaped separators back into literal characters.
                                        // "%25" is replaced last, so "50%255C" becomes "50%5C" and
                                        // not a backslash.
                                        folderName = folderName.Replace("%5C", "\\");
                                        folderName = folderName.Replace("%2F", "/");
                                        folderName = folderName.Replace("%25", "%");
                                        folderCreated = new Folder(p_ExchangeService);
                                        // With no type given, FolderClass is left unset on the new
                                        // folder.
                                        if (!string.IsNullOrEmpty(p_FolderType))
                                        {
                                            folderCreated.FolderClass = p_FolderType;
                                        }

                                        folderCreated.DisplayName = folderName;
                                        // If this throws, the catch below tries to find an
                                        // existing folder with this name under the same parent.
                                        folderCreated.Save(parentFolder.Id);
                                        parentFolder = folderCreated;
                                    }
                                }
                                catch (Exception ex )
                                {
                                    List<SearchFilter> searchfilterList = new List<SearchFilter>();
                                    searchfilterList.Add(new SearchFilter.ContainsSubstring(FolderSchema.DisplayName, folderName));
                                    SearchFilter searchFilter = new SearchFilter.SearchFilterCollection(LogicalOperator.And, searchfilterList.ToArray());
                                    // The server filter only matches a substring, and the view
                                    // returns at most ten folders. An exact match outside those
                                    // ten is not seen.
                                    FindFoldersResults findFolderResults = p_ExchangeService.FindFolders(parentFolder.Id, searchFilter, new FolderView(10));
                                    // With no match, the save's error is thrown again, so no later
                                    // segment is created under the previous level.
                                    if (findFolderResults != null && findFolderResults.Folders != null && findFolderResults.Folders.Count > 0)
                                    {
                                        foreach (Folder folder in findFolderResults.Folders)
                                        {
                                            try
                                            {
                                                // A folder whose properties throw when read is
                                                // skipped, and the loop moves on to the next one.
                                                if (folder != null && !string.IsNullOrEmpty(folder.DisplayName) && folder.DisplayName.ToUpper() == folderName.ToUpper())
                                                {
                                                    folderCreated = folder;
                                                    parentFolder = folder;

                                                    break;
                                                }
                                            }
                                            catch { }
                                        }
                                    }
                                    // A match sets both variables to the same found folder.
                                    // Otherwise folderCreated still holds the new, unsaved Folder,
                                    // and the reference check fails.
                                    if (parentFolder != folderCreated)
                                        throw;
                                }
                            }
                       }
                    }
                }
            }
            catch (Exception ex)
            {
                ExceptionLogger.logError("Office365Writer Office365Folder Class createFolders() :", ex);
                // Folders saved at earlier levels are not removed, yet the caller receives null.
                return null;
            }

           // If every segment was empty, this is still the bound root, so a path of "\\" returns
           // the root folder itself.
           return parentFolder;
        }
    }
}
