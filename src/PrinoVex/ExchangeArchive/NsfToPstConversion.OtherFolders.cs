/*
 * Walks the folder views of an open Notes database, decides which folders to export, finds the
 * matching mail folder on the Exchange side through m_office365Engine, and hands mail-type
 * documents to addMailTableData. Other forms (calendar, task, contact, journal, unknown) are
 * counted and reported through catchException instead. Each exported folder is handled in two
 * passes: a view walk that only collects NoteIDs, then a loop that reopens each document by ID.
 * Every Notes COM wrapper is released as soon as it is used, and the shared field _FolderDoc holds
 * the current document throughout. Below the walk sit helpers for PST naming, date formatting,
 * duration arithmetic, string splitting and status-grid updates.
 */
using Domino;
using Microsoft.Exchange.WebServices.Data;
using System;
using System.Collections;
using System.Configuration;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
	internal partial class NsfToPstConversion
	{
		/// <summary>
		/// Errors are caught at three levels: per document, per view and for the whole walk. A
		/// failing document or view is logged and skipped, while a failure outside the view loop
		/// ends the walk. folderDepth, folderPath and folderName are declared outside the view loop
		/// and are overwritten for each selected folder. The excluded-folder list is matched
		/// against upper-cased names, so its entries must be upper case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void getOtherFolderTable(string attachmentPath, ArrayList p_arrExcludedFolders)
		{
			try
			{
				if (m_serverDatabase == null)
				{
					m_objLogFile.Debug("[getOtherFolderTable]Server Database is null.");
				}
				object[] views = m_serverDatabase.Views as object[];
				if (views == null)
				{
					m_objLogFile.Debug("docColl is null.");
				}
				int folderDepth = 0;
				string folderPath = null;
				string folderName = null;
				bool targetFolderFound = false;
				string contactFolder = "";
				// Started for each folder that has documents and a target folder, and stopped
				// after that folder's second pass. It is never reset, so its elapsed time adds up
				// across folders.
				System.Diagnostics.Stopwatch stopwatch = new System.Diagnostics.Stopwatch();
				foreach (object viewObject in views)
				{
					Domino.NotesView notesView = null;
					try
					{
						notesView = (viewObject as Domino.NotesView);
						m_objLogFile.Debug("View Name -> " + notesView.Name.ToString());
						if (notesView != null && notesView.IsFolder)
						{
							bool isSelectedFolder = false;
							bool isListedOtherFolder = false;
							// OtherFolder is a comma-separated list, and each entry is compared,
							// ignoring case, with the whole view name including its path. Entries
							// are not trimmed, so "Inbox, Sent" compares " Sent" with its leading
							// space.
							string otherFolderSetting = ConfigurationManager.AppSettings["OtherFolder"];
							if (otherFolderSetting != "" && otherFolderSetting != null)
							{
								string[] otherFolderNames = otherFolderSetting.Split(',');
								foreach (string otherFolderName in otherFolderNames)
								{
									if (otherFolderName.ToLower() == notesView.Name.ToLower())
									{
										isListedOtherFolder = true;
										break;
									}
								}
							}
							// A view whose name starts with "($", or that is listed in
							// OtherFolder, is never selected. With a folder filter, only the
							// top-level segment is checked: "Projects\2020" is selected when the
							// filter holds "projects" in any case. With no filter list, every
							// other folder is selected.
							if (!notesView.Name.StartsWith("($") && !isListedOtherFolder)
							{
								if (m_ExportFilter.folderNames != null && m_ExportFilter.folderNames.Count > 0)
								{
									string[] pathSegments = notesView.Name.Split('\\');
									if (pathSegments != null && pathSegments[0] != null && findStringInArrayList(pathSegments[0].ToString()))
									{
										isSelectedFolder = true;
									}
									else
									{
										isSelectedFolder = false;
									}
								}
								else
								{
									isSelectedFolder = true;
								}
							}
							if (isSelectedFolder)
							{
								folderPath = notesView.Name;
								// m_strNsfFolderPath is the path written into the per-document
								// error log of the second pass, and m_iPstMailCnt starts again at
								// zero for each folder.
								m_strNsfFolderPath = folderPath;
								m_iPstMailCnt = 0;
								string backslash = "\\";
								targetFolderFound = false;
								if (folderPath.Contains("\\"))
								{
									try
									{
										int backslashCount = 0;
										// folderDepth counts the backslashes, which gives the nesting
										// depth, and folderName holds the leaf name. For
										// "Projects\2020\Q1", folderDepth is 2 and folderName is "Q1".
										for (int j = 0; j < folderPath.Length; j++)
										{
											if (backslash.Equals(folderPath[j].ToString()))
											{
												backslashCount++;
											}
										}
										folderDepth = backslashCount;
										string[] pathSegments = folderPath.Split('\\');
										folderName = pathSegments[pathSegments.Length - 1];
									}
									catch (Exception ex)
									{
										m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
										m_objLogFile.Debug("[Folder Path] : " + ex.Message);
										m_objLogFile.Debug("Stack Strace :: " + ex.StackTrace);
									}
								}
								else
								{
									folderDepth = 0;
									// A folder at the top level has depth 0, and its whole name is
									// its leaf name.
									folderName = folderPath;
								}
								// Only the upper-cased leaf name is tested here. The next call
								// also rejects a folder whose path has any excluded segment above
								// it.
								if (!p_arrExcludedFolders.Contains(folderName.ToUpper()))
								{
									bool isChildOfExcludedFolder = checkChildOfExcludeFolder(folderPath, p_arrExcludedFolders);
									if (!isChildOfExcludedFolder)
									{
										// The first document is fetched before the target lookup.
										// If no target folder is found, it stays in _FolderDoc
										// until the release at the end of the view.
										_FolderDoc = notesView.GetFirstDocument();
										// Looks up the matching mail folder ("IPF.Note") under
										// m_targetFolder. If it returns null, targetFolderFound stays false and
										// no document of this view is processed.
										Folder folder = m_office365Engine.getFolder(m_exchangeService, folderPath, "IPF.Note", m_targetFolder);
										if (folder != null)
										{
											// m_saveMailInFolder is set to the resolved folder's
											// Id before any document of this folder is handed on.
											m_saveMailInFolder = folder.Id;
											targetFolderFound = true;
										}
										if (_FolderDoc != null && targetFolderFound)
										{
											stopwatch.Start();
											int entryCount = 0;
											int entryIndex = 0;
											ArrayList noteIds = null;
											// First pass: AllEntries.Count bounds the walk, and
											// the walk also stops early when GetNextDocument
											// returns null. Only NoteIDs are kept, and the
											// documents are reopened one at a time in the second
											// pass.
											if (notesView.AllEntries.Count > 0)
											{
												entryCount = notesView.AllEntries.Count;
												noteIds = new ArrayList();
												try
												{
													while (entryIndex < entryCount)
													{
														if (_FolderDoc != null)
														{
															// With the date filter on, a missing or empty
															// DeliveredDate becomes DateTime.MinValue, which
															// falls outside any range that starts later. Only
															// the date parts are compared, and both ends are
															// inclusive: a mail delivered late in the evening of
															// the To day is kept.
															if (m_ExportFilter.EmailDateFilter)
															{
																DateTime deliveredDate = DateTime.MinValue;
																if (!((object[])_FolderDoc.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value) && !string.IsNullOrEmpty(((object[])_FolderDoc.GetItemValue("DeliveredDate"))[0].ToString()))
																{
																	deliveredDate = (DateTime)((object[])_FolderDoc.GetItemValue("DeliveredDate"))[0];
																}
																else
																{
																	deliveredDate = DateTime.MinValue;
																}
																if (deliveredDate.Date >= m_ExportFilter.Email_ReceivedOn_From.Date && deliveredDate.Date <= m_ExportFilter.Email_ReceivedOn_To.Date)
																{
																	noteIds.Add(_FolderDoc.NoteID);
																}
															}
															else
															{
																noteIds.Add(_FolderDoc.NoteID);
															}
														}
														// The current document is kept until GetNextDocument
														// has used it, and only then released. Releasing it
														// first would break the walk.
														NotesDocument folderDoc = _FolderDoc;
														_FolderDoc = notesView.GetNextDocument(_FolderDoc);
														entryIndex++;
														if (Marshal.IsComObject(folderDoc)) Marshal.ReleaseComObject(folderDoc);
														if (_FolderDoc == null)
														{
															break;
														}
													}
												}
												catch (Exception ex)
												{
													m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
													m_objLogFile.Error("NsfToPST Conversion -> getOtherFolder[Whileloop-NoteId]" + ex.Message);
													m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
												}
												// Releases the document still held when the walk
												// stopped early, either on an exception or at the
												// entry-count bound.
												if (_FolderDoc != null)
												{
													if (Marshal.IsComObject(_FolderDoc)) Marshal.ReleaseComObject(_FolderDoc);
												}
												_FolderDoc = null;
												try
												{
													// num8 counts mails that addMailTableData accepted
													// in this folder. In demo mode the loop stops once
													// the fifteenth is accepted, so at most 15 mails per
													// folder go through.
													int num8 = 0;
													System.Diagnostics.Stopwatch secondPassWatch = new System.Diagnostics.Stopwatch();
													secondPassWatch.Start();
													for (int k = 0; k < noteIds.Count; k++)
													{
														try
														{
															// GetDocumentByID takes the NoteID as a string. An
															// ID whose document can no longer be opened
															// increments m_iOtherContact and is skipped.
															_FolderDoc = m_serverDatabase.GetDocumentByID(noteIds[k].ToString());
															if (_FolderDoc == null)
															{
																m_iOtherContact++;
															}
															if (_FolderDoc == null)
															{
																continue;
															}
															// The Form item picks the branch. An empty form, or
															// Memo, Reply, Return Receipt, Trace Report,
															// NonDelivery Report or Personal Stationery in any
															// case, is sent as mail. The remaining form names
															// are compared case-sensitively.
															string formName = (((object[])_FolderDoc.GetItemValue("Form"))[0] as string);
															if (formName == "" || formName.ToUpper() == "MEMO" || formName.ToUpper() == "REPLY" || formName.ToUpper() == "RETURN RECEIPT" || formName.ToUpper() == "TRACE REPORT" || formName.ToUpper() == "NONDELIVERY REPORT" || formName.ToUpper() == "PERSONAL STATIONERY")
															{
																if (addMailTableData(attachmentPath, _FolderDoc, folderDepth, folderName, folderPath))
																{
																	num8++;
																	if (m_isDemoVersion && num8 >= 15)
																	{
																		break;
																	}
																}
															}
															else if (formName == "Appointment" || formName == "Notice")
															{
																// Appointments and notices are not converted here.
																// They are counted in m_iOtherCalender and reported
																// by form name and folder path.
																string subject = ((object[])_FolderDoc.GetItemValue("Subject"))[0] as string;
																string fromName = ((object[])_FolderDoc.GetItemValue("From"))[0] as string;
																DateTime startDate = DateTime.MinValue;
																DateTime endDate = DateTime.MinValue;
																if (!((object[])_FolderDoc.GetItemValue("STARTDATETIME"))[0].Equals(DBNull.Value))
																{
																	if (!string.IsNullOrEmpty(((object[])_FolderDoc.GetItemValue("STARTDATETIME"))[0].ToString()))
																	{
																		startDate = (DateTime)((object[])_FolderDoc.GetItemValue("STARTDATETIME"))[0];
																	}
																	else
																	{
																		startDate = DateTime.MinValue;
																	}
																}
																// DeliveredDate is read after STARTDATETIME, so when
																// both are present DeliveredDate replaces the start
																// date. endDate is never set before the check below,
																// so it always ends up equal to startDate.
																if (!((object[])_FolderDoc.GetItemValue("DeliveredDate"))[0].Equals(DBNull.Value))
																{
																	if (!string.IsNullOrEmpty(((object[])_FolderDoc.GetItemValue("DeliveredDate"))[0].ToString()))
																	{
																		startDate = (DateTime)((object[])_FolderDoc.GetItemValue("DeliveredDate"))[0];
																	}
																	else
																	{
																		startDate = DateTime.MinValue;
																	}
																}
																if (endDate == DateTime.MinValue)
																{
																	endDate = startDate;
																}
																m_objLogFile.Debug("");
																m_objLogFile.Debug("[getOtherFolderTable]-> CalenderEntryFound");
																m_iOtherCalender++;
																catchException(null, m_strNSFName, null, formName.ToUpper(), folderPath, m_officeUserID, "FORMTYPE");
															}
															else if (formName == "Task")
															{
																// Tasks are counted in m_iOtherTask and reported
																// like calendar entries.
																m_objLogFile.Debug("");
																m_objLogFile.Debug("[getOtherFolderTable]-> TODOEntryFound");
																string subject = ((object[])_FolderDoc.GetItemValue("Subject"))[0] as string;
																string fromName = ((object[])_FolderDoc.GetItemValue("From"))[0] as string;
																if (!((object[])_FolderDoc.GetItemValue("STARTDATETIME"))[0].Equals(DBNull.Value))
																{
																	if (!string.IsNullOrEmpty(((object[])_FolderDoc.GetItemValue("STARTDATETIME"))[0].ToString()))
																	{
																		DateTime startDate = (DateTime)((object[])_FolderDoc.GetItemValue("STARTDATETIME"))[0];
																	}
																}
																m_iOtherTask++;
																catchException(null, m_strNSFName, null, formName.ToUpper(), folderPath, m_officeUserID, "FORMTYPE");
															}
															else if (formName == "Person")
															{
																string fullName = ((object[])_FolderDoc.GetItemValue("FullName"))[0] as string;
																string internetAddress = ((object[])_FolderDoc.GetItemValue("InternetAddress"))[0] as string;
																// The Contact setting names the contacts root and
																// defaults to "Contacts". With the default, view
																// "Friends" gives "Contacts\Friends".
																contactFolder = ConfigurationManager.AppSettings.Get("Contact");
																if (contactFolder == "" || contactFolder == null)
																{
																	contactFolder = "Contacts";
																}
																string target_folderName = contactFolder + "\\" + notesView.Name;
																m_iOtherContact++;
																catchException(null, m_strNSFName, null, formName.ToUpper(), folderPath, m_officeUserID, "FORMTYPE");
															}
															else if (formName == "Journal")
															{
																// Journal entries are counted in m_iOtherJournal and
																// reported.
																m_objLogFile.Debug("");
																m_objLogFile.Debug("[getOtherFolderTable]-> JournalEntryFound");
																m_iOtherJournal++;
																string subject = ((object[])_FolderDoc.GetItemValue("Subject"))[0] as string;
																if (!((object[])_FolderDoc.GetItemValue("DiaryDate"))[0].Equals(DBNull.Value))
																{
																	if (!string.IsNullOrEmpty(((object[])_FolderDoc.GetItemValue("DiaryDate"))[0].ToString()))
																	{
																		DateTime diaryDate = (DateTime)((object[])_FolderDoc.GetItemValue("DiaryDate"))[0];
																	}
																}
																catchException(null, m_strNSFName, null, formName.ToUpper(), folderPath, m_officeUserID, "FORMTYPE");
															}
															else
															{
																// For an unrecognised form the subject is read on a
																// best-effort basis. A failure there leaves it
																// empty, and the form is still logged and reported.
																string subject = "";
																try
																{
																	subject = (((object[])_FolderDoc.GetItemValue("Subject"))[0] as string);
																	string fromName = ((object[])_FolderDoc.GetItemValue("From"))[0] as string;
																}
																catch (Exception)
																{
																}
																m_objLogFile.Debug("");
																m_objLogFile.Debug("[getOtherFolderTable]-> SForm[Unknown] : " + formName);
																m_objLogFile.Debug("-> Subject : " + subject);
																catchException(null, m_strNSFName, null, formName.ToUpper(), folderPath, m_officeUserID, "FORMTYPE");
															}
															// Releases each document before the next ID, so only
															// one reopened document wrapper is held at a time.
															if (_FolderDoc != null)
															{
																if (Marshal.IsComObject(_FolderDoc)) Marshal.ReleaseComObject(_FolderDoc);
															}
															_FolderDoc = null;
														}
														catch (Exception)
														{
															// A failure on one document is logged with its
															// NoteID, the document is released, and the loop
															// moves on to the next ID.
															m_objLogFile.Error("NSF Name : " + m_strNSFName + " Folder Path : " + m_strNsfFolderPath + " DocID : " + noteIds[k].ToString());
															if (_FolderDoc != null && Marshal.IsComObject(_FolderDoc)) Marshal.ReleaseComObject(_FolderDoc);
															_FolderDoc = null;
														}
													}
													stopwatch.Stop();
													secondPassWatch.Stop();
												}
												catch (Exception ex)
												{
													m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
													m_objLogFile.Error("NsfToExchange Conversion -> getOtherFolder[ForLoop-GetDocId]" + ex.Message);
													m_objLogFile.Error("Stack Strace ::" + ex.StackTrace);
												}
											}
											noteIds = null;
										}
									}
								}
							}
							// Runs for every folder view, including ones that were not selected or
							// had no target, so nothing fetched for this view stays held.
							if (_FolderDoc != null)
							{
								if (Marshal.IsComObject(_FolderDoc)) Marshal.ReleaseComObject(_FolderDoc);
							}
							_FolderDoc = null;
							// notesView and viewObject refer to the same runtime wrapper, so its
							// reference count is decremented twice here.
							if (notesView != null)
							{
								if (Marshal.IsComObject(notesView)) Marshal.ReleaseComObject(notesView);
								if (Marshal.IsComObject(viewObject)) Marshal.ReleaseComObject(viewObject);
							}
							notesView = null;
							// Forces a collection after each folder view, so released runtime
							// wrappers are reclaimed as the walk goes instead of piling up over
							// many folders.
							GC.Collect();
						}
					}
					catch (Exception ex)
					{
						m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
						m_objLogFile.Error("[For Loop]" + ex.Message);
						m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
					}
				}
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("----------------" + m_strNSFName + "-----------------------");
				m_objLogFile.Error("NsfToPstConversion -> getOtherFolderTable() : " + ex.Message);
				m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Returns true when m_ExportFilter.folderNames holds p_searchFolderName, ignoring case. An
		/// exception during the scan can only come before a match, so it yields false.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool findStringInArrayList(string p_searchFolderName)
		{
			bool result = false;
			try
			{
				foreach (string folderName in m_ExportFilter.folderNames)
				{
					if (folderName.ToUpper() == p_searchFolderName.ToUpper())
					{
						result = true;
						break;
					}
				}
			}
			catch (Exception)
			{
			}
			return result;
		}

		/// <summary>
		/// Returns true when any path segment equals any entry in the list. On an exception it logs
		/// and returns false, so the folder is treated as not excluded.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private bool checkChildOfExcludeFolder(string p_strFolderPath, ArrayList p_arrExcludedFolders)
		{
			bool result = false;
			try
			{
				foreach (string p_arrExcludedFolder in p_arrExcludedFolders)
				{
					// The path is upper-cased but the list entry is not, so entries must already
					// be upper case. Each folder of the path is compared: the entry "ARCHIVE"
					// matches "ARCHIVE\X" but not "OLDARCHIVE\X".
					if (Array.IndexOf(p_strFolderPath.ToUpper().Split('\\'), p_arrExcludedFolder) >= 0)
					{
						result = true;
						break;
					}
				}
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> checkChildOfExcludeFolder() : " + ex.Message + "Stack Strace : " + ex.StackTrace);
			}
			return result;
		}

		/// <summary>
		/// Tries p_strPstName(1) through p_strPstName(99) in p_strDestPath and returns the first
		/// name, without ".pst", that has no file there. If Mail(1).pst exists and Mail(2).pst does
		/// not, the result is "Mail(2)". The bare name is never tried, and if all 99 names exist
		/// the last candidate, "(99)", is returned anyway.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string getNewPstName(string p_strDestPath, string p_strPstName)
		{
			string result = null;
			try
			{
				for (int copyNumber = 1; copyNumber < 100; copyNumber++)
				{
					result = null;
					result = p_strPstName + "(" + copyNumber + ")";
					if (!File.Exists(Path.Combine(p_strDestPath, result + ".pst")))
					{
						break;
					}
				}
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> getNewPstName():  On " + ex.StackTrace + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Builds "year-month-day" or "year-month-day hour:minute:second", padding every part
		/// except the year to two digits. Month 3 becomes "03" and minute 45 stays "45", while year
		/// 987 stays "987". A value of 10 or more is written as given.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string ANSIDateFormat(int p_iYear, int p_iMonth, int p_iDay, int p_iHr, int p_iMin, int p_iSec, bool OnlyDate)
		{
			string second = "";
			string day = "";
			string month = "";
			string year = "";
			string hour = "";
			string minute = "";
			string result = "";
			try
			{
				year = p_iYear.ToString();
				month = ((p_iMonth >= 10) ? p_iMonth.ToString() : ("0" + p_iMonth));
				day = ((p_iDay >= 10) ? p_iDay.ToString() : ("0" + p_iDay));
				hour = ((p_iHr >= 10) ? p_iHr.ToString() : ("0" + p_iHr));
				minute = ((p_iMin >= 10) ? p_iMin.ToString() : ("0" + p_iMin));
				second = ((p_iSec >= 10) ? p_iSec.ToString() : ("0" + p_iSec));
				StringBuilder stringBuilder = new StringBuilder(100);
				if (OnlyDate)
				{
					stringBuilder.AppendFormat("{0}-{1}-{2}", year, month, day);
				}
				else
				{
					stringBuilder.AppendFormat("{0}-{1}-{2} {3}:{4}:{5}", year, month, day, hour, minute, second);
				}
				result = stringBuilder.ToString();
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> ANSIDateFormat() : " + ex.Message);
				m_objLogFile.Error("Stack Strace :: " + ex.StackTrace);
			}
			return result;
		}

		/// <summary>
		/// Rounds the span to whole days with Convert.ToInt32, which rounds halves to even: 36
		/// hours (1.5 days) gives 2, and 2.5 days also gives 2. A zero or negative span gives 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void calculateDayDuration(DateTime StartDate, DateTime EndDate, out int DayDuration)
		{
			DayDuration = 0;
			try
			{
				TimeSpan timeSpan = EndDate.Subtract(StartDate);
				DayDuration = Convert.ToInt32(timeSpan.TotalDays);
				if (DayDuration <= 0)
				{
					DayDuration = 1;
				}
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> calculateDayDuration() : " + ex.Message);
				m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Uses the same day rounding as calculateDayDuration, but a negative span gives 0, and a
		/// zero span also stays 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void calculateWeekDayDifference(DateTime StartDate, DateTime EndDate, out int DayDuration)
		{
			DayDuration = 0;
			try
			{
				TimeSpan timeSpan = EndDate.Subtract(StartDate);
				DayDuration = Convert.ToInt32(timeSpan.TotalDays);
				if (DayDuration < 0)
				{
					DayDuration = 0;
				}
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> calculateWeekDayDifference() : " + ex.Message);
				m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Rounds the span to whole days, divides by 7 with truncation and drops the sign. 20 days
		/// gives 2, -15 days gives 2, and 6 days gives 0, which is raised to 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void calculateWeekDuration(DateTime StartDate, DateTime EndDate, out int WeekDuration)
		{
			WeekDuration = 0;
			try
			{
				TimeSpan timeSpan = EndDate.Subtract(StartDate);
				int value = Convert.ToInt32(timeSpan.TotalDays);
				WeekDuration = Math.Abs(value / 7);
				if (WeekDuration <= 0)
				{
					WeekDuration = 1;
				}
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> calculateWeekDuration() : " + ex.Message);
				m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Same as the week count but divides by 30: 65 days gives 2, and anything under 30 days
		/// gives 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void calculateMonthDuration(DateTime StartDate, DateTime EndDate, out int MonthDuration)
		{
			MonthDuration = 0;
			try
			{
				TimeSpan timeSpan = EndDate.Subtract(StartDate);
				int value = Convert.ToInt32(timeSpan.TotalDays);
				MonthDuration = Math.Abs(value / 30);
				if (MonthDuration <= 0)
				{
					MonthDuration = 1;
				}
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> calculateMonthDuration() : " + ex.Message);
				m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Divides the rounded day count by 360, not 365: 400 days gives 1, 720 days gives 2, and
		/// under 360 days gives 1.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void calculateYearDuration(DateTime StartDate, DateTime EndDate, out int YearDuration)
		{
			YearDuration = 0;
			try
			{
				TimeSpan timeSpan = EndDate.Subtract(StartDate);
				int value = Convert.ToInt32(timeSpan.TotalDays);
				YearDuration = Math.Abs(value / 360);
				if (YearDuration <= 0)
				{
					YearDuration = 1;
				}
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> calculateYearDuration() : " + ex.Message);
				m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Rounds the span to whole minutes. A negative result is wrapped into one day, so a start
		/// at 22:00 and an end at 01:00 on the same day give -1260, which becomes 1440 - 1260 =
		/// 180. A span too large for an int throws, and Duration stays 0.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void calculateTimeDuration(DateTime StartDate, DateTime EndDate, out int Duration)
		{
			Duration = 0;
			try
			{
				TimeSpan timeSpan = EndDate.Subtract(StartDate);
				Duration = Convert.ToInt32(timeSpan.TotalMinutes);
				if (Duration < 0)
				{
					Duration = Math.Abs(Duration);
					Duration = 1440 - Duration;
				}
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> calculateTimeDuration() : " + ex.Message);
				m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Parses each comma-separated date with the current culture and collects its weekday
		/// number, 0 for Sunday through 6 for Saturday, without duplicates and in first-seen order.
		/// Dates falling on Monday, Wednesday and Monday give {"1","3"}. DayDuration is always 0,
		/// and any unparsable entry, including an empty input, leaves arrWeekDays null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void calculateDayDuration(string str_dispRepeatDateList, out int DayDuration, out string[] arrWeekDays)
		{
			DayDuration = 0;
			arrWeekDays = null;
			ArrayList dayNumbers = new ArrayList();
			string dayNumber = "";
			try
			{
				foreach (string source in str_dispRepeatDateList.Split(','))
				{
					DateTime date = DateTime.Parse(source.ToString());
					switch (date.DayOfWeek)
					{
					case DayOfWeek.Sunday:
						dayNumber = 0.ToString();
						if (!dayNumbers.Contains(dayNumber))
						{
							dayNumbers.Add(dayNumber);
						}
						break;
					case DayOfWeek.Monday:
						dayNumber = 1.ToString();
						if (!dayNumbers.Contains(dayNumber))
						{
							dayNumbers.Add(dayNumber);
						}
						break;
					case DayOfWeek.Tuesday:
						dayNumber = 2.ToString();
						if (!dayNumbers.Contains(dayNumber))
						{
							dayNumbers.Add(dayNumber);
						}
						break;
					case DayOfWeek.Wednesday:
						dayNumber = 3.ToString();
						if (!dayNumbers.Contains(dayNumber))
						{
							dayNumbers.Add(dayNumber);
						}
						break;
					case DayOfWeek.Thursday:
						dayNumber = 4.ToString();
						if (!dayNumbers.Contains(dayNumber))
						{
							dayNumbers.Add(dayNumber);
						}
						break;
					case DayOfWeek.Friday:
						dayNumber = 5.ToString();
						if (!dayNumbers.Contains(dayNumber))
						{
							dayNumbers.Add(dayNumber);
						}
						break;
					case DayOfWeek.Saturday:
						dayNumber = 6.ToString();
						if (!dayNumbers.Contains(dayNumber))
						{
							dayNumbers.Add(dayNumber);
						}
						break;
					}
				}
				// Joining with ';', trimming the trailing separator and splitting again turns the
				// collected list into a string array in the same order.
				string joinedDays = "";
				for (int j = 0; j < dayNumbers.Count; j++)
				{
					string entry = dayNumbers[j].ToString();
					joinedDays = joinedDays + entry + ";";
				}
				joinedDays = joinedDays.TrimEnd(';');
				arrWeekDays = joinedDays.Split(';');
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> calculateDayDuration() : " + ex.Message);
				m_objLogFile.Error(" Stack Strace : " + ex.StackTrace);
			}
		}

		/// <summary>
		/// Splits a ';'-separated list. An empty string gives one empty element, and a null input
		/// is logged and gives null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] getMemberList(string p_strMembers)
		{
			string[] result = null;
			try
			{
				result = p_strMembers.Split(';');
				return result;
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> getMemberList() :  On " + ex.StackTrace + ex.Message);
				return result;
			}
		}

		/// <summary>
		/// Returns the next-to-last path segment: "A\B\C" gives "B". A path with no backslash makes
		/// the index -1, which throws, is logged and returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string getParentFolderName(string p_strFolderPath)
		{
			string result = null;
			try
			{
				string[] pathParts = p_strFolderPath.Split('\\');
				result = pathParts[pathParts.Length - 2];
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> getParentFolderName() :  On " + ex.StackTrace + ex.Message);
			}
			return result;
		}

		/// <summary>
		/// Splits on ';' the same way getMemberList does. A null input is logged and returns null.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private string[] getAttachmentPaths(string p_strAttachPaths)
		{
			string[] result = null;
			try
			{
				result = p_strAttachPaths.Split(';');
				return result;
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> getAttachmentPaths() :  On " + ex.StackTrace + ex.Message);
				return null;
			}
		}

		/// <summary>
		/// Writes the status into column 2 of every grid row whose first cell equals the mailbox
		/// name. DoEvents before and after lets the form repaint during long conversions. A row
		/// with an empty first cell throws, which stops the update of the remaining rows.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void updateMailsStatus(string p_strStatus, string p_strMailboxName)
		{
			try
			{
				Application.DoEvents();
				foreach (DataGridViewRow row in m_statusReport.grdvwCurrent.Rows)
				{
					if (row.Cells[0].Value.ToString() == p_strMailboxName)
					{
						row.Cells[2].Value = p_strStatus;
					}
				}
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> updateMailsStatus() :  On " + ex.StackTrace + ex.Message);
			}
		}

		/// <summary>
		/// Same as updateMailsStatus, but writes into column 3.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void updateContactsStatus(string p_strStatus, string p_strMailboxName)
		{
			try
			{
				Application.DoEvents();
				foreach (DataGridViewRow row in m_statusReport.grdvwCurrent.Rows)
				{
					if (row.Cells[0].Value.ToString() == p_strMailboxName)
					{
						row.Cells[3].Value = p_strStatus;
					}
				}
				Application.DoEvents();
			}
			catch (Exception ex)
			{
				m_objLogFile.Error("NsfToPstConversion class -> updateContactsStatus() :  On " + ex.StackTrace + ex.Message);
			}
		}
	}
}
