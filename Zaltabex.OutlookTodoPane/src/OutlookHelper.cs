/*
 * Wraps the Outlook object model for a to-do and calendar pane. It builds Jet filter strings,
 * walks folder Items with Find and FindNext or reads Outlook Tables, and copies each hit into
 * SimpleAppointment or SimpleTask values, so callers work with plain data and IDs. Folder choice
 * comes from SettingsStore: with no configured appointment or task folders the default calendar or
 * To-Do folder is read, otherwise every configured folder is read and the merged list is sorted
 * and cut to maxRows. Other methods open, create, complete or rename items by entry and store ID,
 * and a demo section deletes and recreates tagged sample appointments. COM references are released
 * through ReleaseComObject in finally blocks, mostly followed by a forced GC.Collect and
 * WaitForPendingFinalizers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Interop.Outlook;
using System.Windows.Forms;
using System.Diagnostics;
using Zaltabex.OutlookTodoPane.Core;
using Zaltabex.OutlookTodoPane.Properties;

namespace Zaltabex.OutlookTodoPane
{
    /// <summary>
    /// CAL-Patter
    /// </summary>
    public class OutlookHelper
    {
        #region consts

        /// <summary>
        /// The "g" format uses the current culture's short date plus short time, so seconds are
        /// dropped and the filter text depends on the user's locale; 16 June 2018 14:30 becomes
        /// 16.06.2018 14:30 under a German culture, for example.
        /// </summary>
        public const string C_DATEFORMAT = "g";
        /// <summary>
        /// Marker appended to the subject of every demo appointment; FindActiveAppointments strips
        /// it from displayed subjects and DeleteDemoItems searches for it to remove earlier demo
        /// items before new ones are made.
        /// </summary>
        public const string C_DEMOTAG = "{#PSDEMO}";

        #endregion consts

        #region PublicMethods

        /// <summary>
        /// Erstellt eine Query welche Termine berücksichtigt, die sich mit dem Zeitbereich überschneiden.
        /// </summary>
        /// <param name="start">Start</param>
        /// <param name="end">Ende</param>
        /// <param name="handleToday">Handle in Modus Heute</param>
        /// <param name="hideFreeBusyStatus">versteckt frei (Ausgeblendet)</param>
        public static string GetAppointmentStartRangeCriteria(DateTime start, DateTime end, bool handleToday, bool hideFreeBusyStatus = false)
        {
            //Form "g" -> kurzformat Datum/Uhrzeit
            string criteria = String.Format("([Start] <= \"{0}\" AND [End] >= \"{1}\")", end.ToString(C_DATEFORMAT).Trim(), start.ToString(C_DATEFORMAT).Trim());

            // The criteria built above is an overlap test, not a start test: an item matches when
            // it starts no later than end and ends no earlier than start. A 22:00 to 02:00 item
            // therefore matches a range that begins at midnight. The busy-status clause is added
            // only when both flags are true.
            if (handleToday & hideFreeBusyStatus)
            {
                // BusyStatus >= 1 drops items whose OlBusyStatus is olFree (0), keeping tentative,
                // busy, out-of-office and any higher status.
                criteria += " AND [BusyStatus] >= 1";
            }
            DebugTracer.Trace("Criteria:" + criteria);
            return criteria;
        }


        /// <summary>
        /// Findet aktive Termine eines Ordners.
        /// </summary>
        /// <param name="folder">Folder mit den Terminen / Appointments</param>
        /// <param name="start">Anfangszeit</param>
        /// <param name="end">Ende</param>
        /// <param name="handleToday">Wenn true wird die anfangszeit nicht verändert, wenn false anfangszeit auf 00:00 setzen</param>
        /// <param name="maxRows">Maximale Anzahl von Zeilen in Ergebnisliste</param>
        /// <returns>Liste von Appointments</returns>
        public static List<SimpleAppointment> FindActiveAppointments(MAPIFolder folder, DateTime start, DateTime end, bool handleToday, int maxRows)
        {
            // Builds the overlap filter using the user's HideFreeBusyStatus setting and delegates
            // to the criteria overload. The same start and end are passed on because that overload
            // still reads end for its day-boundary check when handleToday is false.
            return FindActiveAppointments(GetAppointmentStartRangeCriteria(start, end, handleToday, SettingsStore.Instance.HideFreeBusyStatus), folder, start, end, handleToday, maxRows);
        }

        /// <summary>
        /// Findet aktive Termine eines Ordners.
        /// </summary>
        /// <param name="searchCriteria">Suchkriterium nach Termenen</param>
        /// <param name="folder">Folder mit den Terminen / Appointments</param>
        /// <param name="start">Anfangszeit</param>
        /// <param name="end">Ende</param>
        /// <param name="handleToday">Wenn true wird die anfangszeit nicht verändert, wenn false anfangszeit auf 00:00 setzen</param>
        /// <param name="maxRows">Maximale Anzahl von Zeilen in Ergebnisliste</param>
        /// <returns>Liste von Appointments</returns>
        public static List<SimpleAppointment> FindActiveAppointments(string searchCriteria, MAPIFolder folder, DateTime start, DateTime end, bool handleToday, int maxRows)
        {
            // Result list; it stays empty, never null, when the folder has no matches or an
            // exception stops the scan early.
            List<SimpleAppointment> retval = new List<SimpleAppointment>();
            // Counts only appointments actually added, not skipped ones, so maxRows limits the
            // size of the result rather than the number of items looked at.
            int rowCount = 0;
            AppointmentItem appItem = null;
            Items folderItems = null;
            object item = null;

            bool tempSwitch = false;
            string storeId = null ;
            string folderId;
            string itemSubject = "";

            try
            {
                // TempSwitch only turns on the per-item trace output further down; it does not
                // change which items are returned.
                tempSwitch = SettingsStore.Instance.TempSwitch;

                // Store and folder IDs are read once and copied into every SimpleAppointment so
                // that items can later be reopened with GetItemFromID, as OpenAppointment and
                // DeleteDemoItems do.
                storeId = folder.StoreID;
                folderId = folder.EntryID;
                
                folderItems = folder.Items;
                // With IncludeRecurrences set and the collection sorted by Start, Find and
                // FindNext return each occurrence of a recurring series as its own item in start
                // order, instead of only the series item. Both are set before Find so the first
                // match already uses them.
                folderItems.IncludeRecurrences = true;
                folderItems.Sort("[Start]");

                // Find returns null when nothing matches the filter; the loop is then skipped and
                // an empty list is returned.
                item = folderItems.Find(searchCriteria);
                if (item != null)
                {
                    // Because this is a do-while, the first match is always processed; the
                    // rowCount check runs only after each FindNext, so a maxRows of zero or less
                    // still yields at most one appointment.
                    do
                    {
                        // Items of any other type in the folder are not copied but still pass
                        // through the release and FindNext steps below.
                        if (item is AppointmentItem)
                        {
                            // Per-item try, so one item whose properties cannot be read is logged
                            // and the scan continues with the next match.
                            try
                            {
                                string body = "";
                                string categories = "";
                                appItem = (AppointmentItem)item;

                                // A null or empty subject becomes an empty string; otherwise the
                                // demo marker is removed and the rest trimmed.
                                itemSubject = String.IsNullOrEmpty(appItem.Subject) ? "" : appItem.Subject.Replace(C_DEMOTAG, "").Trim();
                                //Conflict bedeutet hier, dass der Benutzer auch an der Besprechung teilnehmen will; besteht der Konflikt nicht spielt der Termin keine Rolle.
                                if (!appItem.IsConflict)
                                {
                                    if (tempSwitch)
                                    {
                                        DebugTracer.Trace(string.Format("{0}: {1}", rowCount, appItem.Subject));
                                        DebugTracer.Trace(String.Format("Class: {0}", appItem.MessageClass));
                                        DebugTracer.Trace(String.Format("IsConflict: {0}", appItem.IsConflict));
                                        DebugTracer.Trace(string.Format("Date: {0} - {1}", appItem.Start, appItem.End));
                                    }

                                    // Body and Categories reads are wrapped separately; if either
                                    // throws, the empty default is kept and the appointment is
                                    // still added.
                                    try { body = appItem.Body; } catch { }

                                    try { categories = appItem.Categories; } catch { }

                                    // Today mode keeps an item if it has not ended yet or is
                                    // all-day. At 14:00, a 09:00 to 10:00 item is dropped, a 13:00
                                    // to 15:00 item is kept, and an all-day event stays whatever
                                    // its end time.
                                    if (handleToday)
                                    {
                                        //ignore Items in the past
                                        if (appItem.End >= DateTime.Now || (appItem.IsRecurring && appItem.End >= DateTime.Now) || appItem.AllDayEvent)
                                        {
                                            retval.Add(new SimpleAppointment(storeId, folderId,
                                                appItem.Start, appItem.End, itemSubject,
                                                body, appItem.Location, appItem.BusyStatus, categories, 
                                                appItem.AllDayEvent, appItem.IsRecurring, appItem.EntryID)); //save to retval
                                            rowCount++;
                                        }
                                    }
                                    else
                                    {
                                        //Bei nicht Heute (also nur einen Tag laden) muss schon ein Conflict  oder eine Überlappung zu dem Zeitraum bei Nacht vorliegen; dh ein Termin von 0:00 - 7:00 der am Vortag zu Ende geht, kommt nur beim Vortag rein, nicht beim aktuellen Tag.
                                        if (!(end.Date == appItem.End.Date && end.Date != appItem.End.AddMinutes(-1).Date))
                                        {
                                            // The check above drops only items whose End lies
                                            // exactly at midnight on end's date. With end = 17.06
                                            // 00:00, an item 16.06 22:00 to 17.06 00:00 has End
                                            // minus one minute on 16.06 and is excluded, while
                                            // 17.06 00:00 to 07:00 keeps End minus one minute on
                                            // 17.06 and is added.
                                            retval.Add(new SimpleAppointment(storeId, folderId,
                                                    appItem.Start, appItem.End, itemSubject,
                                                    body, appItem.Location, appItem.BusyStatus, categories,
                                                    appItem.AllDayEvent, appItem.IsRecurring, appItem.EntryID)); //save to retval
                                            rowCount++;
                                        }
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // The error is logged together with the subject held in
                                // itemSubject, and the scan goes on with the next match.
                                ErrorLogger.Log(new ApplicationException("Error Loading Item: " + itemSubject, ex));
                            }
                        }

                        //free COM; probably called by the 2 lines above
                        ReleaseComObject(item);
                        // appItem is the same COM object as item, cast to AppointmentItem, so both
                        // variables are released and nulled here; clearing them keeps the finally
                        // block from releasing them a second time.
                        item = null;
                        if (appItem != null)
                        {
                            ReleaseComObject(appItem);
                            appItem = null;
                        }

                        // FindNext continues with the filter and sort order set up by the Find
                        // call above.
                        item = folderItems.FindNext();
                    } while (item != null && rowCount < maxRows);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                // The finally block releases whatever the loop still held when an exception broke
                // out in the middle of an item, and then the Items collection itself.
                if (appItem != null)
                {
                    ReleaseComObject(appItem);
                }
                if (item != null)
                {
                    ReleaseComObject(item);
                }
                if (folderItems != null)
                {
                    ReleaseComObject(folderItems);
                }

                appItem = null;
                item = null;
                folderItems = null;

                //free COM
                GC.Collect();
                // Forcing a collection and waiting for finalizers lets any runtime-callable
                // wrappers that were not released explicitly drop their Outlook references now
                // rather than at an arbitrary later time.
                GC.WaitForPendingFinalizers();
            }
            return retval;
        }

        /// <summary>
        /// Lädt den Ordner zu einer Ordner-Info
        /// </summary>
        /// <param name="folderInfo">Ordner-Info mit EntryId und StoreId</param>
        /// <returns>Ordner oder null</returns>
        internal static MAPIFolder LoadMAPIFolder(OutlookFolderItem folderInfo)
        {
            NameSpace nameSpace = null;
            MAPIFolder folder = null;

            try
            {
                // Takes the MAPI namespace of the running Outlook application that hosts this
                // add-in.
                nameSpace = Globals.ThisAddIn.Application.GetNamespace("MAPI");
                if (nameSpace != null)
                {
                    // Both IDs are passed, so the folder is looked up in its own store. Any
                    // failure is logged and null is returned, so every caller null-checks the
                    // result.
                    folder = nameSpace.GetFolderFromID(folderInfo.EntryId, folderInfo.StoreId);
                }
            }
            catch(System.Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            return folder;
        }

        /// <summary>
        /// Findet aktive Termine für bei OutlookModus KalenderFolder
        /// </summary>
        /// <param name="start">Anfangszeit</param>
        /// <param name="end">Ende</param>
        /// <param name="handleToday">Wenn true wird die anfangszeit nicht verändert, wenn false anfangszeit auf 00:00 setzen</param>
        /// <param name="maxRows">Maximale Anzahl von Zeilen in Ergebnisliste</param>
        /// <returns>Liste von Appointments</returns>
        public static List<SimpleAppointment> FindActiveAppointments( DateTime start, DateTime end, bool handleToday, int maxRows)
        {
            // Collects appointments from one or more folders; stays empty if no folder can be
            // read.
            List<SimpleAppointment> retval = new List<SimpleAppointment>();
            MAPIFolder folder = null;

            try
            {
                // With no configured appointment folders only the calendar chosen by
                // LoadCalendarFolder is searched; otherwise every configured folder is searched
                // and its results appended.
                if (SettingsStore.Instance.AppointmentFolders.Count == 0)
                {
                    folder = LoadCalendarFolder();
                    if (folder != null)
                    {
                        retval = FindActiveAppointments(folder , start, end, handleToday, maxRows);
                    }
                }
                else
                {
                    // Each folder gets its own maxRows limit, so the merged list can hold up to
                    // maxRows times the folder count before the cut further down.
                    foreach (OutlookFolderItem folderInfo in SettingsStore.Instance.AppointmentFolders)
                    {
                        try
                        {
                            folder = LoadMAPIFolder(folderInfo);

                            if (folder != null)
                            {
                                DebugTracer.Trace(string.Format("FindActiveAppointments[{0}] {1} - {2}", folderInfo.Name, start, end));
                                retval.AddRange(FindActiveAppointments(folder, start, end, handleToday, maxRows));

                                // Each folder is released inside the loop, so the finally block
                                // only has to deal with the calendar folder or a folder whose
                                // search threw.
                                ReleaseComObject(folder);
                                folder = null;
                            }
                        }
                        catch(Exception ex)
                        {
                            // A failing folder is flagged on its OutlookFolderItem together with
                            // its exception, and the remaining folders are still read.
                            ErrorLogger.Log(new ApplicationException("Error reading folder " + folderInfo.Name, ex));

                            //issue error 
                            folderInfo.HasErrors = true;
                            folderInfo.LastException = ex;
                        }
                    }
                }

                if (retval != null)
                {
                    //Bei dem Datum heute gilt: Dinge welche vor dem Datum beginnen, aber erst an diesem Datum relevant werden, müssen gefiltert werden und an diesem Tag geladen werden.
                    //z.B. ein Termin von 16.06.2018 7:00 bis 17.06. 23:00 muss am 17.06 angezeigt werden. Dank IsRecurring muss er aber am 16.06 gar nicht beachtet werden, obwohl er am 16.06 geladen wurde.
                    if (handleToday)
                    {
                        // In today mode multi-day items are expanded into one entry per day from
                        // today on and the result is sorted; see ResolveAppointmentRanges.
                        retval = ResolveAppointmentRanges(retval);
                    }
                    else //sortierung für Übersicht auf jeden Fall
                    {
                        // Merging several folders breaks the start order that each folder's own
                        // search had, so the list is sorted by VirtualStart here as well.
                        retval.Sort((item1, item2) => item1.VirtualStart.CompareTo(item2.VirtualStart));
                    }
                }

                //Artificial restriction to maxRows
                if (retval.Count > maxRows)
                {
                    // The cut happens after sorting, so the earliest maxRows entries across all
                    // folders are the ones kept.
                    retval = retval.GetRange(0, maxRows);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                //fürs erste wieder entschieden die Outlook standard folder NICHT bei Bedarf neu zu laden, da diese standard objekte scheints immer wieder 
                //neugeladen werden, aber ohne Fehlermeldung.
                if (folder != null)
                {
                    // At this point folder holds either the calendar folder or a configured folder
                    // whose search threw before it could be released.
                    ReleaseComObject(folder);
                }
                folder = null;

                //free COM
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return retval;
        }

        private static void DisplayError(string errMessage)
        {
            MessageBox.Show(errMessage, "Zaltabex.OutlookTodoPane", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Finde den Kalender-Ordner
        /// </summary>
        public static MAPIFolder LoadCalendarFolder()
        {
            MAPIFolder folder = null;
            NameSpace nameSpace = null;

            try
            {
                nameSpace = Globals.ThisAddIn.Application.GetNamespace("MAPI");
                if (nameSpace != null)
                {
                    string calendarEntryId = SettingsStore.Instance.DefaultCalendar;
                    DebugTracer.Trace("load calendar: " + calendarEntryId);

                    // A stored entry ID selects a specific calendar; an empty setting falls back
                    // to Outlook's default calendar folder.
                    if (!String.IsNullOrEmpty(calendarEntryId))
                    {
                        // Only the entry ID is passed here, unlike LoadMAPIFolder, which also
                        // passes the store ID.
                        folder = nameSpace.GetFolderFromID(calendarEntryId);
                    }
                    else
                    {
                        folder = nameSpace.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
                    }
                }
            }
            catch (Exception ex)
            {
                // If the stored calendar cannot be opened, the setting is cleared and saved, so
                // later calls go straight to the default calendar, and the default calendar is
                // returned for this call as well.
                ErrorLogger.Log(ex);
                try
                {

                    DebugTracer.Trace("restore default calendar settingsLoaded");
                    SettingsStore.Instance.DefaultCalendar = "";
                    SettingsStore.Instance.SaveSettings(false);

                    if (nameSpace != null)
                    {
                        folder = nameSpace.GetDefaultFolder(OlDefaultFolders.olFolderCalendar);
                    }
                }
                catch(Exception ex2)
                {
                    // If restoring also fails, that error is logged and null is returned, which
                    // makes callers skip the calendar search.
                    ErrorLogger.Log(new ApplicationException("error restoring default calendar", ex2));
                }
            }
            return folder;
        }

        /// <summary>
        /// Finde den Arbeitsplan-Ordner
        /// </summary>
        public static MAPIFolder LoadTasksFolder()
        {
            MAPIFolder folder = null;
            NameSpace nameSpace = null;

            try
            {
                nameSpace = Globals.ThisAddIn.Application.GetNamespace("MAPI");
                if (nameSpace != null)
                {
                    DebugTracer.Trace("load default taskfolder");
                    // Uses the To-Do default folder rather than the Tasks folder, and returns null
                    // after logging if the namespace call fails.
                    folder = nameSpace.GetDefaultFolder(OlDefaultFolders.olFolderToDo);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }         

            return folder;
        }

        public static List<SimpleAppointment> ResolveAppointmentRanges(List<SimpleAppointment> appItems)
        {
            List<SimpleAppointment> retVal = new List<SimpleAppointment>();
            Int32 ctr;
            DateTime reference;

            // The reference is midnight today, so appointments that began earlier today still
            // count as today's.
            reference = DateTime.Now.Date;
            ctr = 0;

            foreach (SimpleAppointment item in appItems)
            {
                // Only items starting today or later are kept as they are. A multi-day item that
                // started before today enters the result only through the per-day copies made
                // below.
                if (item.Start >= reference)
                {
                    ctr++;
                    retVal.Add(item);
                    DebugTracer.Trace(string.Format("ResApp: {0} ({1})", item.Subject, item.VirtualStart));
                }

                // Multi-day means the start date differs from the date one minute before the end;
                // an item from 16.06 10:00 to 17.06 00:00 is therefore one day and gets no copies.
                if (item.Start.Date != item.End.Date && item.End.AddMinutes(-1).Date != item.Start.Date)
                {
                    // For 14.06 09:00 to 17.06 10:00, End minus one minute gives 17.06, minus
                    // 14.06 gives three days, so i runs 1 to 3.
                    TimeSpan ts = item.End.AddMinutes(-1).Date.Subtract(item.Start.Date);
                    int iDays = (int)ts.TotalDays;

                    for (int i = 1; i <= iDays; i++)
                    {
                        //nur die Anzahl Tage, wo wir im Reference-Bereich sind.
                        if (item.Start.AddDays(i) >= reference)
                        {
                            // Each copy keeps the original's Start and End but gets a VirtualStart
                            // on the later day at the original time of day. With today 16.06 in
                            // the example, 15.06 09:00 is skipped and copies for 16.06 09:00 and
                            // 17.06 09:00 are added.
                            SimpleAppointment tmp = (item.Clone() as SimpleAppointment);
                            tmp.VirtualStart = item.Start.AddDays(i);
                            ctr++;
                            retVal.Add(tmp);
                            DebugTracer.Trace(string.Format("ResAppX: {0} ({1})", item.Subject, tmp.VirtualStart));
                        }
                    }
                }
            }

            //Sortierung nach VirtualStart.
            retVal.Sort((item1, item2) => item1.VirtualStart.CompareTo(item2.VirtualStart));
            return retVal;
        }

        /// <summary>
        /// Referenztage für Termine (Multi-Tageszeiträume berücksichtigen)
        /// </summary>
        /// <param name="start">offset</param>
        /// <param name="end">bis</param>
        /// <returns>Liste mit Termintagen</returns>
        public static HashSet<DateTime> FindAppointmentDays(DateTime start, DateTime end)
        {
            // One set shared by all folders, so days found in several folders appear only once.
            HashSet<DateTime> retval = new HashSet<DateTime>();
            MAPIFolder folder = null;

            try
            {
                // Folder choice works as in FindActiveAppointments: the calendar when nothing is
                // configured, otherwise every configured folder in turn.
                if (SettingsStore.Instance.AppointmentFolders.Count == 0)
                {
                    folder = LoadCalendarFolder();
                    if (folder != null)
                    {
                        FindAppointmentDays(folder, start, end, retval);
                    }
                }
                else
                {
                    foreach (OutlookFolderItem folderInfo in SettingsStore.Instance.AppointmentFolders)
                    {
                        try
                        {
                            folder = LoadMAPIFolder(folderInfo);
                            if (folder != null)
                            {
                                // Each folder adds into the same set, and the folder is released
                                // before the next one is loaded.
                                FindAppointmentDays(folder, start, end, retval);
                                ReleaseComObject(folder);

                                folder = null;
                            }
                        }
                        catch(Exception ex)
                        {
                            // A failing folder is only logged here; unlike FindActiveAppointments,
                            // its HasErrors and LastException are not set, and the other folders
                            // are still read.
                            ErrorLogger.Log(new ApplicationException("Error reading folder " + folderInfo.Name, ex));

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                //fürs erste wieder entschieden die Outlook standard folder NICHT bei Bedarf neu zu laden, da diese standard objekte scheints immer wieder 
                //neugeladen werden, aber ohne Fehlermeldung.
                if (folder != null)
                {
                    ReleaseComObject(folder);
                }
                folder = null;

                //free COM
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return retval;
        }


        public static MAPIFolder GetDefaultAppointmentStore()
        {
            try
            {
                // Picks the folder new appointments go into: the calendar when no appointment
                // folders are configured, otherwise the first configured one. The caller releases
                // the returned folder, as OpenNewAppointment does.
                if (SettingsStore.Instance.AppointmentFolders.Count == 0)
                {
                    return LoadCalendarFolder();
                }
                else if (SettingsStore.Instance.AppointmentFolders != null && SettingsStore.Instance.AppointmentFolders.Count > 0)
                {
                    // The first configured folder in list order is used.
                    return LoadMAPIFolder(SettingsStore.Instance.AppointmentFolders.AsQueryable().First());
                }

                return null;
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            return null;
        }


        public static MAPIFolder GetDefaultTaskStore()
        {
            try
            {
                // Same choice for tasks: the To-Do folder when nothing is configured, otherwise
                // the first configured task folder.
                if (SettingsStore.Instance.TaskFolders.Count == 0)
                {
                    return LoadTasksFolder();
                }
                else if (SettingsStore.Instance.TaskFolders != null && SettingsStore.Instance.TaskFolders.Count > 0)
                {
                    return LoadMAPIFolder(SettingsStore.Instance.TaskFolders.AsQueryable().First());
                }

                return null;
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            return null;
        }

        /// <summary>
        /// Referenztage für Termine (Multi-Tageszeiträume berücksichtigen)
        /// </summary>
        /// <param name="start">offset</param>
        /// <param name="end">um</param>
        public static HashSet<DateTime> FindAppointmentDays(MAPIFolder folder, DateTime start, DateTime end, HashSet<DateTime> result)
        {
            // handleToday true with hideFreeBusyStatus false gives just the overlap filter, so
            // free items mark their days too.
            string criteria = GetAppointmentStartRangeCriteria(start, end, true, false);

            AppointmentItem aItem = null;
            Items folderItems = null;

            object item = null;
            DateTime startDate;
            DateTime endDate;

            try
            {
                folderItems = folder.Items;
                folderItems.IncludeRecurrences = true;
                // IncludeRecurrences and Sort come before Find so that each occurrence of a series
                // marks its own days.
                folderItems.Sort("[Start]");
                item = folderItems.Find(criteria);

                if (item != null)
                {
                    // Unlike FindActiveAppointments there is no row limit; every matching item is
                    // visited.
                    do
                    {

                        if (item is AppointmentItem)
                        {
                            aItem = item as AppointmentItem;
                            if (!aItem.IsConflict)
                            {
                                startDate = aItem.Start.Date;
                                // One minute is subtracted so that an item ending exactly at
                                // midnight does not mark the following day; 16.06 22:00 to 18.06
                                // 00:00 gives endDate 17.06.
                                endDate = aItem.End.AddMinutes(-1).Date;

                                if (!result.Contains(startDate))
                                {
                                    result.Add(startDate);
                                }

                                // Comparing day, month and year is the same as comparing the two
                                // dates. In the example the difference is one day, so 17.06 is
                                // added after 16.06.
                                if (startDate.Day != endDate.Day || startDate.Month != endDate.Month || startDate.Year != endDate.Year)
                                {
                                    TimeSpan ts = endDate.Subtract(startDate);
                                    int iDays = (int)ts.TotalDays;

                                    for (int i = 1; i <= iDays; i++)
                                    {
                                        // An item that starts and ends at the same midnight gets
                                        // an endDate one day before startDate, the day count is
                                        // negative and no extra days are added.
                                        DateTime tmpDate = startDate.AddDays(i);
                                        if (!result.Contains(tmpDate))
                                        {
                                            result.Add(tmpDate);
                                        }
                                    }
                                }
                            }
                        }

                        //free unused COM Object
                        if (aItem != null)
                        {
                            // aItem and item refer to the same COM object; both are released and
                            // nulled before FindNext so the finally block does not repeat it.
                            ReleaseComObject(aItem);
                            aItem = null;
                        }
                        if (item != null)
                        {
                            ReleaseComObject(item);
                            item = null;
                        }

                        item = folderItems.FindNext();
                    } while (item != null);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                //free COM
                if (aItem != null)
                {
                    ReleaseComObject(aItem);
                }
                if (item != null)
                {
                    ReleaseComObject(item);
                }
                if (folderItems != null)
                {
                    ReleaseComObject(folderItems);
                }

                aItem = null;
                item = null;
                folderItems = null;

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return result;
        }

        /// <summary>
        /// Öffnet einen Termin; 
        /// </summary>
        /// <param name="appointment">SimpleAppointment-Objekt</param>
        public static void OpenAppointment(SimpleAppointment appointment )
        {
            AppointmentItem appItem = null;
            AppointmentItem occurrence = null;
            RecurrencePattern rPattern = null;
            try
            {
                // The item is looked up with both its entry ID and its store ID; null, or a
                // non-appointment item, leaves the method doing nothing.
                appItem = Globals.ThisAddIn.Application.Session.GetItemFromID(appointment.Oid , appointment.StoreID) as AppointmentItem;
                if (appItem != null)
                {

                    if (appItem.IsRecurring == false)
                    {
                        // A single appointment opens directly; Display(false) shows it without
                        // blocking the pane.
                        appItem.Display(false);
                    }
                    else
                    {
                        //Kleiner Dialog nach Abfrage ob er die Serie öffnen möchte, oder nur die relevante Instanz                            
                        using (OpenRecurringAppointmentDialog dialog = new OpenRecurringAppointmentDialog())
                        {
                            // Cancelling the dialog opens nothing; OK with OpenRecurring opens the
                            // whole series.
                            if (dialog.ShowDialog() == DialogResult.OK)
                            {
                                if(dialog.OpenRecurring == true)
                                {
                                    appItem.Display(false);
                                }
                                else
                                {
                                    //get RecurrencePattern
                                    rPattern = appItem.GetRecurrencePattern();
                                    // The occurrence is addressed by its exact start: the date of
                                    // the clicked appointment plus the time of day from the
                                    // pattern's StartTime, so Start 17.06 with a 09:30 series
                                    // gives 17.06 09:30. Start is used rather than VirtualStart,
                                    // so a per-day copy from ResolveAppointmentRanges still
                                    // resolves to the occurrence's first day.
                                    if(rPattern != null)
                                    {
                                        //init new date
                                        DateTime newDate = appointment.Start.Date;

                                        //get time from appointment.
                                        newDate = newDate.AddHours(rPattern.StartTime.Hour).AddMinutes(rPattern.StartTime.Minute).AddSeconds(rPattern.StartTime.Second);

                                        //Appointment erstellen               
                                        appItem.Close(OlInspectorClose.olDiscard);
                                        // The series item is closed with discard and released
                                        // before GetOccurrence is called; the pattern reference
                                        // stays alive and is released in the finally block.
                                        ReleaseComObject(appItem);
                                        appItem = null;
                                        GC.Collect();

                                        occurrence = rPattern.GetOccurrence(newDate);
                                        if (occurrence != null)
                                        {
                                            // If no occurrence exists at the computed time,
                                            // GetOccurrence throws, and the catch below logs it
                                            // and shows the message.
                                            occurrence.Display(false);
                                        }
                                    } //if (rPattern != null)
                                } //else               
                            }
                        }
                    } //else
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
                // Errors here are shown to the user as well as logged, because the user explicitly
                // asked to open the item.
                MessageBox.Show(ex.Message);
            }
            finally
            {
                if (rPattern != null)
                {
                    ReleaseComObject(rPattern);
                }
                if (occurrence != null)
                {
                    ReleaseComObject(occurrence);
                }
                if (appItem != null)
                {
                    ReleaseComObject(appItem);
                }

                rPattern = null;
                appItem = null;
                occurrence = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }


        /// <summary>
        /// Calendar GoToDate -Function; 
        /// </summary>
        /// <param name="goToDate">Dateobjekt mit Datum welches im Kalender geöffnet werden soll</param>
        public static void CalendarGotoDate(MAPIFolder folder, DateTime goToDate)
        {
            CalendarView objView = null;            
            Explorer activeExplorer = null;
            Views viewCollection = null;

            try
            {
                activeExplorer = Globals.ThisAddIn.Application.ActiveExplorer();

                // The explorer is switched to the folder first, so the view chosen below is
                // applied to that folder.
                activeExplorer.CurrentFolder = folder;

                viewCollection = folder.Views;
                // The loop keeps the first CalendarView it finds and releases every other view it
                // passes; the kept one is released in the finally block.
                foreach (Microsoft.Office.Interop.Outlook.View view in viewCollection)
                {
                    if (view is CalendarView)
                    {
                        objView = (CalendarView)view;
                        break;
                    }
                    ReleaseComObject(view);
                }

                // If the folder has no calendar view, objView stays null and the exception raised
                // on the next lines is caught and logged.
                activeExplorer.CurrentView = objView;
                objView.Apply();
                // GoToDate runs after Apply so the explorer shows the chosen view on the requested
                // day.
                objView.GoToDate(goToDate);
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                //free COM Objects
                if (objView != null)
                {
                    ReleaseComObject(objView);
                }
                if (activeExplorer != null)
                {
                    ReleaseComObject(activeExplorer);
                }
                if (viewCollection != null)
                {
                    ReleaseComObject(viewCollection);
                }

                objView = null;
                activeExplorer = null;
                viewCollection = null;

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        ///  Erstellt einen neuen Termin im angegebenen zeitfenster; 
        /// </summary>
        /// <param name="startdate">Starttime</param>
        /// <param name="endDate">Endtime</param>
        /// <param name="isAllDayEvent">AllDayEvent</param>
        /// <param name="mailItem">Bei Eindrag (Selected) aus E_Mail</param>
        public static void OpenNewAppointment(DateTime startdate, DateTime endDate, bool isAllDayEvent, MailItem mailItem, OutlookFolderItem outlookFolder, bool GCFinalize = true)
        {
            MAPIFolder folder = null;
            Items appItems = null;
            AppointmentItem appItem = null;

            try
            {
                //mail can remain null
                if (outlookFolder != null)
                {
                    // An explicit folder wins; otherwise the default appointment store from the
                    // settings is used.
                    folder = LoadMAPIFolder(outlookFolder);
                }
                else
                {
                    folder = GetDefaultAppointmentStore();
                }

                // Without a folder the problem is logged and nothing opens; the finally block
                // still runs.
                if (folder == null)
                {
                    ErrorLogger.Log(new ApplicationException("Golder for appointments can not be found"));
                    return;
                }

                appItems = folder.Items;
                // Items.Add creates the appointment in the chosen folder; it is not saved here,
                // only filled and shown, so the user decides in the form whether to keep it.
                appItem = appItems.Add(OlItemType.olAppointmentItem) as AppointmentItem;
                appItem.Start = startdate;
                appItem.End = endDate;
                appItem.AllDayEvent = isAllDayEvent;
                if (mailItem != null)
                {
                    appItem.Subject = mailItem.Subject;
                    try
                    {
                        // Copying the mail body can throw; that failure is ignored so the
                        // appointment still opens with the mail's subject.
                        appItem.Body = mailItem.Body;
                    }
                    catch
                    {
                    }
                }
                appItem.Display(false);
            }
            catch(Exception ex)
            {
                ErrorLogger.Log(ex);
                // The exception is logged and passed on to the caller after the finally block has
                // released the COM objects.
                throw ex;
            }
            finally
            {
                if (appItem != null)
                {
                    ReleaseComObject(appItem);
                }
                if (appItems != null)
                {
                    ReleaseComObject(appItems);
                }
                if (folder != null)
                {
                    ReleaseComObject(folder);
                }

                appItem = null;
                appItems = null;
                folder = null;

                // GCFinalize lets a caller that runs its own forced collection skip this one, as
                // OpenNewAppointmentFromSelectedMail does.
                if (GCFinalize)
                {
                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
        }

        /// <summary>
        /// Overload without a mail item that always runs the forced collection.
        /// </summary>
        public static void OpenNewAppointment(DateTime startdate, DateTime endDate, bool isAllDayEvent, OutlookFolderItem outlookFolder)
        {
            //Platzhalter
            OpenNewAppointment(startdate, endDate, isAllDayEvent, null, outlookFolder, true);
        }

        public static void OpenNewAppointmentFromSelectedMail(OutlookFolderItem folderItem, DateTime startdate, DateTime endDate)
        {
            Explorer outlookExplorer = null;
            Selection selectedItems = null;

            MailItem mailItem = null;

            try
            {
                outlookExplorer = Globals.ThisAddIn.Application.ActiveExplorer();
                // The selection of the active explorer decides which mail feeds the new
                // appointment; with nothing selected no appointment opens.
                selectedItems = outlookExplorer.Selection;

                if (selectedItems != null && selectedItems.Count > 0)
                {
                    //Take only first item
                    foreach (var item in selectedItems)
                    {
                        // Only the first selected item is used. It is cast to MailItem, so a
                        // non-mail selection throws InvalidCastException, which is caught and
                        // logged, and no appointment opens.
                        mailItem = (MailItem)item;
                        break;
                    }

                    // Opens a timed, not all-day, appointment and passes false so the forced
                    // collection runs only once, in this method's finally block.
                    OpenNewAppointment(startdate, endDate, false, mailItem, folderItem, false);
                }


            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                //free COM Objects
                if (mailItem != null)
                {
                    // The mail item is released here rather than by OpenNewAppointment, which only
                    // reads from it.
                    ReleaseComObject(mailItem);
                }
                if (selectedItems != null)
                {
                    ReleaseComObject(selectedItems);
                }
                if (outlookExplorer != null)
                {
                    ReleaseComObject(outlookExplorer);
                }

                mailItem = null;
                selectedItems = null;
                outlookExplorer = null;

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// prüft, ob in  Ordner und in Bereich irgendwelche Appointments anstehen.
        /// Impl erst für Mail-Routine..
        /// </summary>
        public static bool ExistsActiveAppointments(MAPIFolder folder, DateTime start, DateTime end)
        {
            bool retVal = false;

            Items folderItems = null;

            try
            {
                // handleToday false means no busy-status clause, so any overlapping item, free
                // ones included, counts.
                string criteria = GetAppointmentStartRangeCriteria(start, end, false, false);


                folderItems = folder.Items;
                folderItems.IncludeRecurrences = true;
                folderItems.Sort("[Start]");
                // Only whether Find returns anything matters; no property of the match is read.
                if(folderItems.Find(criteria) != null)
                {
                    retVal = true;
                }

            }
            catch(Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                //free COM Objects
                if (folderItems != null)
                {
                    ReleaseComObject(folderItems);
                }

                folderItems = null;

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return retVal;
        }


        /// <summary>
        /// Compares two listst if there is at least one difference
        /// </summary>
        /// <param name="source">Liste enthält aktuelle Appointments</param>
        /// <param name="destination">Vergleichsliste; enthält neu geladene Appointments</param>
        public static bool CheckForEquality(List<SimpleAppointment> source, List<SimpleAppointment> destination)
        {
            try
            {
                // Null lists or lists of different length count as different without comparing any
                // element.
                if (source == null  || destination == null || source.Count != destination.Count)
                {
                    return false;
                }

                // Builds a multiset of hash codes: each source hash is counted up and each
                // destination hash counted down, so order does not matter and equality rests on
                // SimpleAppointment.GetHashCode.
                Dictionary<int, int> all = new Dictionary<int, int>();

                foreach (SimpleAppointment app in source)
                {
                    int key = app.GetHashCode();
                    if (!all.ContainsKey(key))
                    {
                        all[key] = 1;
                    }
                    else
                    {
                        all[key]++;
                    }
                }

                foreach (SimpleAppointment app in destination)
                {
                    int key = app.GetHashCode();
                    // A destination hash that never occurred in the source ends the check with
                    // false immediately.
                    if (!all.ContainsKey(key))
                    {
                        return false;
                    }
                    else
                    {
                        all[key]--;
                    }
                }

                // Any count left nonzero means some hash occurred a different number of times;
                // source hashes a, a, b against a, b, b leave a at 1 and b at -1.
                foreach (KeyValuePair<int, int> item in all)
                {
                    if (item.Value != 0)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            return true;
        }

        /// <summary>
        /// Same multiset comparison for tasks, based on SimpleTask.GetHashCode.
        /// </summary>
        public static bool CheckForEquality(List<SimpleTask> source, List<SimpleTask> destination)
        {
            try
            {
                if (source == null || destination == null || source.Count != destination.Count)
                {
                    return false;
                }

                Dictionary<int, int> all = new Dictionary<int, int>();

                foreach (SimpleTask task in source)
                {
                    int key = task.GetHashCode();
                    if (!all.ContainsKey(key))
                    {
                        all[key] = 1;
                    }
                    else
                    {
                        all[key]++;
                    }
                }

                foreach (SimpleTask task in destination)
                {
                    int key = task.GetHashCode();
                    if (!all.ContainsKey(key))
                    {
                        return false;
                    }
                    else
                    {
                        all[key]--;
                    }
                }

                foreach (KeyValuePair<int, int> item in all)
                {
                    if (item.Value != 0)
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            return true;
        }

        public static List<SimpleTask> GetToDoItems(OutlookFolderItem folderItem, int maxRows)
        {
            List<SimpleTask> items = new List<SimpleTask>();
            Table table = null;
            MAPIFolder folder = null;

            try
            {
                // The configured folder is loaded with its entry and store IDs.
                folder = LoadMAPIFolder(folderItem);

                // A folder whose Parent is the NameSpace is the root of a store; it is swapped for
                // that store's To-Do folder. The same flag decides the filter, the sort and how
                // columns are read further down, and it is detected by the runtime type name of
                // the Parent wrapper.
                bool isNameSpaceParent = folder.Parent.GetType().Name == "NameSpaceClass";
                if (isNameSpaceParent)
                {
                    if (folder != null)
                    {
                        ReleaseComObject(folder);
                    }
                    folder = null;
                    folder = Globals.ThisAddIn.Application.Session.GetStoreFromID(folderItem.StoreId).GetDefaultFolder(OlDefaultFolders.olFolderToDo);
                }
                

                string restriction = "";

                // Filter priority: a user FilterText wins, then the store-root case, then the
                // folder's default item type; a folder of any other type is logged and an empty
                // list returned.
                if (!string.IsNullOrEmpty(folderItem.FilterText))
                {
                    restriction = "@SQL=" + folderItem.FilterText ;
                }
                //nur relevante Items (also nicht in TODO-Liste tauchen noch Appointments und Mails auf, (und NullObjekte))
                else if(isNameSpaceParent)
                { restriction = "@SQL=(\"http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/810f0040\" IS NULL AND \"http://schemas.microsoft.com/mapi/proptag/0x10910040\" IS NULL)" ; }
                else if (folder.DefaultItemType == OlItemType.olMailItem)
                { restriction = "@SQL=(\"http://schemas.microsoft.com/mapi/proptag/0x10910040\" IS NULL AND NOT(\"http://schemas.microsoft.com/mapi/proptag/0x10900003\" IS NULL))"; }
                else if (folder.DefaultItemType ==  OlItemType.olTaskItem)
                { restriction = "@SQL=(\"http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/810f0040\" IS NULL AND \"http://schemas.microsoft.com/mapi/proptag/0x10910040\" IS NULL)"; }
                else
                {
                    ErrorLogger.Log("GetToDoItems(folderItem): Wrong ItemType " + folder.DefaultItemType.ToString());
                    return items;
                }
                
                // The Table reads rows without opening each item, which keeps large folders cheap;
                // olUserItems leaves hidden items out.
                table = folder.GetTable(restriction, OlTableContents.olUserItems);

                if (table != null)
                {
                    string subjectTag = "http://schemas.microsoft.com/mapi/proptag/0x0E1D001E";
                    string dueDateTag = "http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/81050040";
                    string percentCompleteTag = "http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/81020005";
                    string flagCompleteTimeTag = "http://schemas.microsoft.com/mapi/proptag/0x10910040";
                    string createdTag = "urn:schemas:calendar:created";

                    // The store-root case reads the table's default columns by position; other
                    // folders get the needed properties added as columns so they can be read by
                    // tag.
                    if (isNameSpaceParent)
                    {
                        table.Sort("[DueDate]");
                    }
                    else
                    {
                        table.Columns.Add(subjectTag);
                        table.Columns.Add(dueDateTag);
                        table.Columns.Add(percentCompleteTag);
                        table.Columns.Add(flagCompleteTimeTag);
                        table.Columns.Add(createdTag);
                        
                        // Mail folders sort by TaskDueDate and task folders by DueDate; other
                        // folder types never get here because they returned above.
                        if (folder.DefaultItemType == OlItemType.olMailItem)
                        { table.Sort("[TaskDueDate]"); }
                        else if (folder.DefaultItemType == OlItemType.olTaskItem)
                        { table.Sort("[DueDate]"); }
                    }
                    int rowCount = 0;

                    // rowCount counts fetched rows, including null ones, so at most maxRows rows
                    // are read from this folder.
                    while (!table.EndOfTable && rowCount < maxRows)
                    {
                        rowCount++;
                        Row nextRow = table.GetNextRow();

                        if (nextRow != null)
                        {
                            // MessageClass, EntryID and LastModificationTime are default columns
                            // and are read by name in both cases.
                            string messageClass = nextRow["MessageClass"].ToString();

                            string entryId  = nextRow["EntryID"];
                            DateTime? lastModified = nextRow["LastModificationTime"];
                            DateTime? duedate;
                            DateTime? createDate;
                            double? percentComplete;
                            bool? isRecurring;

                            string subject;
                            // Categories are not taken from the table; LoadObjectCategories opens
                            // the item by ID, one extra Outlook call per row.
                            string categories = LoadObjectCategories(folder.StoreID, entryId, messageClass);

                            if (isNameSpaceParent)
                            {
                                // Positional reads depend on the default column order of the To-Do
                                // table and match the positions used by the MAPIFolder overload.
                                subject = nextRow[2];
                                createDate = nextRow[3];
                                duedate = nextRow[6];
                                percentComplete = nextRow[7];
                                isRecurring = nextRow[8];
                            }
                            else
                            {
                                subject = nextRow[subjectTag];
                                // Dates read through the added property-tag columns are converted
                                // with ToLocalTime; the positional branch keeps dates as the table
                                // returns them.
                                duedate = nextRow[dueDateTag];
                                if (duedate != null)
                                    duedate = ((DateTime)duedate).ToLocalTime();
                                percentComplete = nextRow[percentCompleteTag];
                                createDate = nextRow[createdTag];
                                if (createDate != null)
                                    createDate = ((DateTime)createDate).ToLocalTime();
                                // Recurrence is only known in the to-do branch.
                                isRecurring = null;
                            }

                            // The folder color comes from the configured OutlookFolderItem, and
                            // folder.StoreID and EntryID refer to the swapped-in To-Do folder in
                            // the store-root case.
                            SimpleTask task = new SimpleTask(folderItem.FolderColor , folder.StoreID, folder.EntryID, entryId, subject, createDate, lastModified, messageClass, duedate, percentComplete, isRecurring, categories);
                            items.Add(task);
                            // Each row wrapper is released right after its values are copied.
                            ReleaseComObject(nextRow);
                            nextRow = null;

                            DebugTracer.Trace(string.Format("{0}: {1}", task.DueDate, task.Subject));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                //free COM
                if (table != null)
                {
                    ReleaseComObject(table);
                }

                table = null;


                // Releases whichever folder ended up in use, the loaded one or the swapped-in
                // To-Do folder.
                if (folder != null)
                {
                    ReleaseComObject(folder);
                }

                folder = null;
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return items;
        }

        /// <summary>
        /// Lädt die Aufgaben aus einem all-Zeilen-Table Objekt. 
        /// Spalten werden angefordert...
        /// </summary>
        /// <param name="folder">Folder mit Tasks</param>
        /// <param name="maxRows">Limit der Anzahl der Aufgaben</param>
        /// <returns>Liste von ToDo-Items</returns>
        public static List<SimpleTask> GetToDoItems(MAPIFolder folder, int maxRows)
        {
            List<SimpleTask> items = new List<SimpleTask>();
            Table table = null;
            try
            {

                // Same filter the other overload uses for store roots and task folders; columns
                // are then read by position from the default column set.
                string restriction = "@SQL=(\"http://schemas.microsoft.com/mapi/id/{00062003-0000-0000-C000-000000000046}/810f0040\" IS NULL AND \"http://schemas.microsoft.com/mapi/proptag/0x10910040\" IS NULL)";
                table = folder.GetTable(restriction, OlTableContents.olUserItems);
                table.Sort("[DueDate]");
                if (table != null)
                {

                    int rowCount = 0;

                    while (!table.EndOfTable && rowCount < maxRows)
                    {
                        rowCount++;
                        Row nextRow = table.GetNextRow();

                        if (nextRow != null)
                        {
                            // The categories text is passed as the last constructor argument.
                            // nextRow[1] is the entry id and nextRow[5] the message class.
                            string categories = LoadObjectCategories(folder.StoreID , nextRow[1], nextRow[5]);

                            // Positions 1 to 8 follow the SimpleTask constructor order: entry ID,
                            // subject, created, last modified, message class, due date, percent
                            // complete and recurrence flag. White is used because there is no
                            // configured folder color here.
                            SimpleTask task = new SimpleTask(Color.White , folder.StoreID, folder.EntryID, nextRow[1], nextRow[2], nextRow[3], nextRow[4], nextRow[5], nextRow[6], nextRow[7], nextRow[8], categories);
                            items.Add(task);
                            ReleaseComObject(nextRow);
                            nextRow = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                //free COM
                if (table != null)
                {
                    ReleaseComObject(table);
                }

                table = null;

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return items;
        }

        private static void DebugTaskRow(MAPIFolder folder, Row nextRow)
        {
            // Reads a row's first values and its full value array; for one fixed entry ID it also
            // opens the mail and reads TaskSubject, returning nothing.
            string entryId = nextRow[1];
            string subject = nextRow[2];
            var values = nextRow.GetValues();
            var rowClass = nextRow.Class;

            if (entryId == "EF000000AF1A6334C687B943AEF98284DD978992C460DF00")
            {
                MailItem mailItem = (Globals.ThisAddIn.Application.Session.GetItemFromID(entryId, folder.StoreID) as MailItem);
                string taskSubject = mailItem.TaskSubject;
                ReleaseComObject(mailItem);
            }
        }

        /// <summary>
        /// Lädt die Aufgaben alle möglichen Ordner (MS Standard - Settings)
        /// </summary>
        /// <param name="maxRows">Limit der Anzahl der Aufgaben</param>
        /// <returns>Liste von ToDo-Items</returns>
        public static List<SimpleTask> GetToDoItems(int maxRows)
        {
            List<SimpleTask> items = new List<SimpleTask>();
            MAPIFolder folder = null;
            try
            {
                // With no configured task folders the To-Do folder is read in the table's own
                // DueDate order, limited to maxRows, with no extra sort.
                if (SettingsStore.Instance.TaskFolders.Count == 0)
                {
                    folder = LoadTasksFolder();
                    items = GetToDoItems(folder, maxRows);
                }
                else
                {
                    foreach (OutlookFolderItem folderInfo in SettingsStore.Instance.TaskFolders)
                    {
                        try
                        {
                            // Each configured folder is read with its own maxRows limit; a failing
                            // folder is logged and the others are still read.
                            items.AddRange(GetToDoItems(folderInfo, maxRows));
                        }
                        catch(Exception ex)
                        {
                            ErrorLogger.Log(new ApplicationException("Error reading folder " + folderInfo.Name, ex));
                        }
                    }

                     // Null due dates sort as DateTime.MinValue, so undated tasks come first; the
                     // merged list is then cut to maxRows, keeping the earliest.
                     if (items != null)
                     {
                        //many elements have no duedate, So DateTime.MinValue
                        items.Sort((item1, item2) => (item1.DueDate ?? DateTime.MinValue).CompareTo(item2.DueDate ?? DateTime.MinValue));                        

                        //Artificial restriction to maxRows
                        if (items.Count > maxRows)
                        {
                            items = items.GetRange(0, maxRows);
                        }
                     }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                //free COM
                if (folder != null)
                {
                    ReleaseComObject(folder);
                }

                folder = null;

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return items;
        }

        /// <summary>
        /// Lädt Text der Kategorien des Objektes
        /// </summary>
        /// <param name="entryIDStore">EntryID des Store's</param>
        /// <param name="entryID">EntryID des Objekts</param>
        /// <param name="messageClass">Mail oder Task</param>
        /// <returns>Kategorientext</returns>
        public static string LoadObjectCategories(string entryIDStore, string entryID, string messageClass)
        {
            string retval = "";

            try
            {
                // Only the exact classes IPM.Task and IPM.Note are opened; any other message
                // class, including longer ones that merely begin with these, yields an empty
                // string.
                if (messageClass == "IPM.Task")
                {
                    TaskItem tItem = Globals.ThisAddIn.Application.Session.GetItemFromID(entryID, entryIDStore) as TaskItem;
                    if (tItem != null)
                    {
                        retval = tItem.Categories;
                        ReleaseComObject(tItem);
                        tItem = null;
                    }
                }
                else if ( messageClass == "IPM.Note")
                {
                    MailItem mItem = Globals.ThisAddIn.Application.Session.GetItemFromID(entryID, entryIDStore) as MailItem;
                    if (mItem != null)
                    {
                        retval = mItem.Categories;
                        ReleaseComObject(mItem);
                        mItem = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {

                // A forced collection runs after every call, and this method is called once per
                // task row by GetToDoItems.
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
            return retval;
        }

        /// <summary>
        /// Zeigt ein Item (Mail, Aufgabe, ...)
        /// </summary>
        /// <param name="entryIDStore">EntryID des Store's</param>
        /// <param name="entryID">EntryID des Objekts</param>
        /// <param name="messageClass">Mail oder Task</param>
        public static void DisplayObject(string entryIDStore, string entryID, string messageClass)
        {
            try
            {
                // Opens the item in its own window when its class is exactly IPM.Task or IPM.Note;
                // other classes are ignored without a message.
                if (messageClass == "IPM.Task")
                {
                    TaskItem tItem = (Globals.ThisAddIn.Application.Session.GetItemFromID(entryID, entryIDStore) as TaskItem);
                    if (tItem != null)
                    {
                        tItem.Display();
                        ReleaseComObject(tItem);
                        tItem = null;
                    }
                }
                else if (messageClass == "IPM.Note")
                {
                    MailItem mItem = (Globals.ThisAddIn.Application.Session.GetItemFromID(entryID, entryIDStore) as MailItem);
                    if (mItem != null)
                    {
                        mItem.Display();
                        ReleaseComObject(mItem);
                        mItem = null;
                    }
                }

            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                //free COM            

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Liest das Subject (TaskSubject für Mails) aus.
        /// </summary>
        public static string GetEmailTaskSubject(string msgClass, string entryId, string storeId)
        {
            MailItem mItem = null;
            string retval = string.Empty;

            // Only mails carry a separate TaskSubject here; for any other class an empty string is
            // returned without opening the item.
            if (msgClass == "IPM.Note")
            {
                try
                {
                    mItem = (Globals.ThisAddIn.Application.Session.GetItemFromID(entryId, storeId) as MailItem);
                    if (mItem != null)
                    {
                        retval = mItem.TaskSubject;
                    }
                }
                catch (Exception ex)
                {
                    ErrorLogger.Log(ex);
                }
                finally
                {
                    if (mItem != null)
                    {
                        ReleaseComObject(mItem);
                    }
                    mItem = null;

                    GC.Collect();
                    GC.WaitForPendingFinalizers();
                }
            }
            return retval;
        }

        /// <summary>
        /// Ändert den Taskbetreff (setzt entsprechend der Message Class)
        /// </summary>
        public static void SetTaskSubject(string msgClass, string entryId, string storeId, string subject)
        {
            MailItem mItem = null;
            TaskItem tItem = null;

            string retval = string.Empty;

            try
            {
                // For a flagged mail the TaskSubject is changed, leaving the mail's own Subject
                // unchanged; for a task its Subject is changed. Each change is saved at once.
                if (msgClass == "IPM.Note")
                {
                    
                    mItem = (Globals.ThisAddIn.Application.Session.GetItemFromID(entryId, storeId) as MailItem);
                    if (mItem != null)
                    {
                            mItem.TaskSubject = subject;
                            mItem.Save();
                    }
                }
                else if(msgClass == "IPM.Task")
                {
                    
                    tItem = (Globals.ThisAddIn.Application.Session.GetItemFromID(entryId, storeId) as TaskItem);
                    if (tItem != null)
                    {
                            tItem.Subject = subject;
                            tItem.Save();
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                if (mItem != null)
                {
                    ReleaseComObject(mItem);
                }
                if(tItem != null)
                {
                    ReleaseComObject(tItem);
                }

                mItem = null;
                tItem = null;

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        /// <summary>
        /// Setzt Mail oder Task als erledigt
        /// </summary>
        /// <param name="entryID">EntryID des Objekts</param>
        /// <param name="messageClass">Mail oder Task</param>
        /// <param name="storeID">StoreID des Objekts</param>
        /// <returns>true or false</returns>
        public static bool CloseTask(string entryID, string messageClass, string storeID)
        {
            bool retVal = false;
            try
            {
                // Tasks are completed with MarkComplete and mails by marking their flag complete;
                // any other message class returns false.
                if (messageClass == "IPM.Task")
                {                    
                    // Without a store id, GetItemFromID would look in the default store only.
                    TaskItem tItem = (Globals.ThisAddIn.Application.Session.GetItemFromID(entryID, storeID) as TaskItem);
                    if (tItem != null)
                    {
                        tItem.MarkComplete();
                        tItem.Save();
                        ReleaseComObject(tItem);
                        tItem = null;
                        // true is returned only after the item was found, marked and saved without
                        // an exception.
                        retVal = true;
                    }
                }
                else if (messageClass == "IPM.Note")
                {                    
                    MailItem mItem = (Globals.ThisAddIn.Application.Session.GetItemFromID(entryID, storeID) as MailItem);
                    if (mItem != null)
                    {
                        mItem.MarkAsTask(OlMarkInterval.olMarkComplete);
                        mItem.Save();
                        ReleaseComObject(mItem);
                        mItem = null;
                        retVal = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            finally
            {
                //free COM            
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }

            return retVal;
        }

        public static void CreateTaskItem(string subject, OutlookFolderItem folderItem = null)
        {
            MAPIFolder folder = null;
            Items appItems = null;
            TaskItem tItem = null;

            try
            {
                //mail can remain null
                if (folderItem != null)
                {
                    // An explicit folder wins; otherwise the default task store from the settings
                    // is used.
                    folder = LoadMAPIFolder(folderItem);
                }
                else
                {
                    folder = GetDefaultTaskStore();
                }

                // A missing folder is logged with the configured name, or "default", and the
                // method returns without creating anything.
                if (folder == null)
                {
                    ErrorLogger.Log(new ApplicationException("Folder for tasks (" + (folderItem?.Name ?? "default") + ") can not be found"));
                    return;
                }

                appItems = folder.Items;
                tItem = appItems.Add(OlItemType.olTaskItem) as TaskItem;
                tItem.Subject = subject;
                
                {
                    // Unlike OpenNewAppointment, the task is saved directly without showing a
                    // form.
                    tItem.Save();
                }
            }
            catch(Exception ex)
            {
                ErrorLogger.Log(ex);
                // The exception is logged and passed on after the finally block has released the
                // COM objects.
                throw ex;
            }
            finally
            {
                if (tItem != null)
                {
                    ReleaseComObject(tItem);
                }
                if (appItems != null)
                {
                    ReleaseComObject(appItems);
                }
                if (folder != null)
                {
                    ReleaseComObject(folder);
                }

                tItem = null;
                appItems = null;
                folder = null;

                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }

        /// <summary>
        /// Ermittelt die DateGroup zu einem Datum (through funny calculations)
        /// </summary>
        public static string GetDateGroup(DateTime? testDate)
        {
            // "NA" is only returned if an exception occurs; every date falls into one of the
            // groups below.
            string retval = "NA";
            try
            {
                DateTime now = DateTime.Now.Date;
                // DayOfWeek counts Sunday as 0, so this is the coming Sunday: on a Wednesday (3)
                // it adds four days, while on a Sunday it adds seven and gives the next Sunday.
                DateTime thisWeek = now.AddDays(7 - (int)now.DayOfWeek);
                DateTime firstOfNextMonth = new DateTime(now.Year, now.Month, 1);
                firstOfNextMonth = firstOfNextMonth.AddMonths(1);
                // First of this month plus one month minus one day is the last day of the current
                // month, e.g. 30.06 for any day in June.
                DateTime thisMonth = firstOfNextMonth.AddDays(-1);

                if (testDate.HasValue)
                {
                    DateTime compDate = testDate.Value.Date;

                    // Today and every past date fall into Today, so overdue items are grouped with
                    // today's.
                    if (compDate <= now)
                    {
                        retval = Properties.Resources.Today;
                    }
                    else if (compDate == (now.AddDays(1)))
                    {
                        retval = Resources.Tomorrow;
                    }
                    else if (compDate <= thisWeek)
                    {
                        retval = Resources.ThisWeek;
                    }
                    else if (compDate <= thisWeek.AddDays(7))
                    {
                        retval = Resources.NextWeek;
                    }
                    else if (compDate <= thisMonth)
                    {
                        retval = Resources.ThisMonth;
                    }
                    else
                    {
                        retval = Resources.Later;
                    }
                }
                else
                {
                    // A missing date gets its own NoDate group.
                    retval = Resources.NoDate;
                }
            }
            catch(Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            return retval;
        }


        internal static void DebugOutput()
        {
            foreach (NavigationGroup group in ((CalendarModule)Globals.ThisAddIn.Application.ActiveExplorer().NavigationPane.Modules.GetNavigationModule(OlNavigationModuleType.olModuleCalendar)).NavigationGroups)
            {
                for (int i = 1; i <= group.NavigationFolders.Count - 1; i++)
                {
                    MAPIFolder folder = null;
                    try
                    {
                    }
                    catch (Exception)
                    {

                    }
                    finally
                    {
                        if (folder != null) ReleaseComObject(folder);

                    }
                }
            }            
        }
        #endregion PublicMethods

        #region internalMethods

        /// <summary>
        /// Lädt einen "fremden" Ordner
        /// </summary>
        internal static MAPIFolder LoadSharedMAPIFolder(string recipientEmail, OlDefaultFolders folderType)
        {
            NameSpace ns = null;
            Recipient rec = null;
            MAPIFolder folder = null;
            try
            {
                // Opens a default folder of another user's mailbox: the address is resolved to a
                // recipient, then the shared folder of the requested type is requested.
                ns = Globals.ThisAddIn.Application.GetNamespace("MAPI");
                if (ns != null)
                {
                                    // Create a Recipient object by specifying an email address 
                rec = ns.CreateRecipient(recipientEmail);

                if(rec != null)
                {                                    // Resolve the Recipient object 
                    rec.Resolve();

                    // Check if the Recipient object resolved successfully
                    if (rec.Resolved)
                    {
                        // If the recipient cannot be resolved, null is returned; exceptions are
                        // logged and also give null.
                        folder = ns.GetSharedDefaultFolder(rec, folderType);
                        ReleaseComObject(rec);
                    }
                }
                }

            }
            catch(Exception ex)
            {
                ErrorLogger.Log(ex);
            }
            return folder;
        }

        #endregion internalMethods

        #region demoMethods

        /// <summary>
        /// Löscht die Items für die Demofunktion...
        /// </summary>
        private static void DeleteDemoItems(OutlookFolderItem folderInfo)
        {
            MAPIFolder folder = null;
            AppointmentItem appInfo = null;
            try
            {                
                folder = LoadMAPIFolder(folderInfo);

                if (folder == null)
                {
                    ErrorLogger.Log(new ApplicationException("Demo Store not found: " + folderInfo.Name));
                    return;
                }
                
                // DASL filter matching the demo marker in the subject, case-insensitively,
                // regardless of date.
                string criteria = "@SQL=\"urn:schemas:httpmail:subject\" ci_phrasematch '" + OutlookHelper.C_DEMOTAG + "'";
                // With a custom criteria the dates do not limit the search; only the end date
                // feeds the midnight check of the non-today branch. Up to 1000 tagged items are
                // collected.
                IEnumerable<SimpleAppointment> demoAppointments = FindActiveAppointments(criteria, folder, new DateTime(2000, 1, 1), DateTime.Now.Date, false, 1000);                
                foreach (SimpleAppointment simpleApp in demoAppointments)
                {
                    // Each match is reopened by its entry and store ID so it can be deleted,
                    // because SimpleAppointment holds no COM reference.
                    appInfo = Globals.ThisAddIn.Application.Session.GetItemFromID(simpleApp.Oid, simpleApp.StoreID) as AppointmentItem;
                    if (appInfo != null)
                    {
                        appInfo.Delete();
                        ReleaseComObject(appInfo);
                        appInfo = null;
                    }
                }
            }
            catch (Exception ex)
            {
                ApplicationException iex = new ApplicationException(string.Format("Delete DemoItem in Folder {0}: {1}", folderInfo.Name, ex.Message), ex);
                ErrorLogger.Log(iex);
                // The wrapped exception is passed on, so CreateDemoAppointments stops before
                // creating new items in a folder whose old ones were not removed.
                throw iex;
            }
            finally
            {
                if (appInfo != null)
                {
                    ReleaseComObject(appInfo);
                }
                if (folder != null)
                {
                    ReleaseComObject(folder);
                }

                appInfo = null;
                folder = null;
            }
        }

        /// <summary>
        /// creates Item for Demo. All Dates are relative (start and end) to the current day/month/year.
        /// </summary>
        /// <param name="sDay">Day on which appointment starts relative to now</param>
        /// <param name="sTime">Time on which appointment starts relative to now</param>
        /// <param name="eDay">Day on which appointment ends relative to now</param>
        /// <param name="eTime">Time on which appointment ends relative to now</param>
        /// <param name="factor">Works as factor for when appointment starts. Must be incremented every time function concludes</param>
        /// <returns>Current factor for this call of function so the factor can be incremented next time function is called</returns>
        private static int CreateDemoItem(Items folderItems, int year, int month, int sDay, int sTime, int eDay, int eTime, string subject, OlBusyStatus status , bool allDayEvent, int factor)
        {
            AppointmentItem appInfo = null;
            int nextFactor = factor;

            try
            {
                // Each demo item is created through Items.Add in the target folder and saved at
                // the end.
                appInfo = folderItems.Add(OlItemType.olAppointmentItem) as AppointmentItem;

                // Start date has to be current day, current time and factor as well
                DateTime start = new DateTime(year, month, sDay, sTime, 0, 0).AddDays(factor);
                // Start has to be on working day, so if is weekend, add days until its monday
                if (start.Date.DayOfWeek == DayOfWeek.Saturday || start.Date.DayOfWeek == DayOfWeek.Sunday)
                {
                    // A start on Saturday moves two days and on Sunday one day, always to Monday.
                    int toMonday = start.Date.DayOfWeek == DayOfWeek.Saturday ? 2 : 1;
                    start = start.AddDays(toMonday);
                    // Only a start shift is carried into nextFactor, so every later demo item
                    // moves by the same days and keeps its spacing.
                    nextFactor += toMonday;
                }
                appInfo.Start = start;

                // End date has to be end day, end time and factor as well
                DateTime end = new DateTime(year, month, eDay, eTime, 0, 0).AddDays(factor);
                // End has to be on working day, so if is weekend, add days until its monday
                if (end.Date.DayOfWeek == DayOfWeek.Saturday || end.Date.DayOfWeek == DayOfWeek.Sunday)
                {
                    // The end is shifted off the weekend on its own; nextFactor is not changed by
                    // it.
                    end = end.AddDays(end.Date.DayOfWeek == DayOfWeek.Saturday ? 2 : 1);
                }
                appInfo.End = end;

                appInfo.BusyStatus = status;
                // The marker is appended with a space so DeleteDemoItems finds the item later and
                // FindActiveAppointments hides the marker again.
                appInfo.Subject = subject + " " + OutlookHelper.C_DEMOTAG;
                appInfo.AllDayEvent = allDayEvent;
                appInfo.Save();
                ReleaseComObject(appInfo);
                appInfo = null;

                return nextFactor;
            }
            catch (Exception)
            {
                if (appInfo != null)
                {
                    ReleaseComObject(appInfo);
                }
                appInfo = null;
                // The partly built item is released before the exception goes up to
                // CreateDemoItems.
                throw;
            }
        }

        private static void CreateDemoItems(OutlookFolderItem folderInfo,  string type)
        {
            MAPIFolder folder = null;
            Items folderItems = null;

            // Starting at the day minus one makes sDay 1 map to today's date in CreateDemoItem.
            int factor = DateTime.Now.Day - 1;
            int year = DateTime.Now.Year;
            int month = DateTime.Now.Month;
            // English subjects are used when the configured culture starts with "en"; otherwise
            // German ones.
            bool en = !String.IsNullOrEmpty(SettingsStore.Instance.CultureInfo) && SettingsStore.Instance.CultureInfo.ToLower().StartsWith("en");

            try
            {
                folder = LoadMAPIFolder(folderInfo);

                if (folder == null)
                {
                    ErrorLogger.Log(new ApplicationException("Demo Store not found: " + folderInfo.Name));
                    return;
                }

                folderItems = folder.Items;
                // The type must match exactly; any other value creates nothing and returns without
                // error.
                if (type == "Private")
                {
                    // Each call returns the updated factor, which the next call receives, so a
                    // weekend shift moves all later items of this folder.
                    factor = CreateDemoItem(folderItems, year, month, 1, 18, 1, 20, en ? "Tennis with Kim" : "Tennis mit Kim", OlBusyStatus.olFree, false, factor);
                    factor = CreateDemoItem(folderItems, year, month, 2, 18, 2, 19, en ? "Buy flowers" : "Blumen kaufen", OlBusyStatus.olFree, false, factor);
                    factor = CreateDemoItem(folderItems, year, month, 3, 7, 3, 9, "Gym", OlBusyStatus.olBusy, false, factor);
                    factor = CreateDemoItem(folderItems, year, month, 5, 0, 5, 0, en ? "Birthday Marie" : "Geburtstag Marie", OlBusyStatus.olFree, true, factor);
                    factor = CreateDemoItem(folderItems, year, month, 7, 7, 7, 9, "Gym", OlBusyStatus.olBusy, false, factor);
                    factor = CreateDemoItem(folderItems, year, month, 8, 0, 10, 0, en ? "vacation" : "Kurzurlaub", OlBusyStatus.olBusy, true, factor);
                }
                else if (type == "Business")
                {
                    factor = CreateDemoItem(folderItems, year, month, 1, 12, 1, 14, "BI Lunch", OlBusyStatus.olOutOfOffice, false, factor);
                    factor = CreateDemoItem(folderItems, year, month, 1, 15, 1, 16, en ? "Conference call marketing" : "Telko Marketing", OlBusyStatus.olBusy, false, factor);
                    factor = CreateDemoItem(folderItems, year, month, 3, 0, 3, 0, en ? "BI trip  ES" : "Dienstreise ES", OlBusyStatus.olOutOfOffice, true, factor);
                    factor = CreateDemoItem(folderItems, year, month, 7, 11, 7, 12, en ? "Telco ES" : "Telko ES", OlBusyStatus.olBusy, false, factor);
                }
                else if (type == "Meeting")
                {
                    factor = CreateDemoItem(folderItems, year, month, 1, 8, 1, 11, "HRM Meeting", OlBusyStatus.olBusy, false, factor);
                    factor = CreateDemoItem(folderItems, year, month, 5, 8, 5, 10, en ? "Debriefing ES" : "Nachbespr. Reise ES", OlBusyStatus.olBusy, false, factor);
                    factor = CreateDemoItem(folderItems, year, month, 7, 16, 7, 17, "Zoom Meeting GT", OlBusyStatus.olBusy, false, factor);
                }
            }
            catch (Exception ex)
            {
                ApplicationException iex = new ApplicationException(string.Format("Create DemoItem in Folder {0}: {1}", folderInfo.Name, ex.Message), ex);
                ErrorLogger.Log(iex);
                throw iex;
            }
            finally
            {
                //free datafolder
                if (folderItems != null)
                {
                    ReleaseComObject(folderItems);
                }
                if (folder != null)
                {
                    ReleaseComObject(folder);
                }

                folderItems = null;
                folder = null;
            }
        }

        /// <summary>
        /// Erstellt Demo Termine.
        /// </summary>
        public static void CreateDemoAppointments(OutlookFolderItem privateFolder, OutlookFolderItem businessFolder, OutlookFolderItem meetingFolder)
        {
            try
            {
                // Each folder first loses its old demo items and then gets new ones; any exception
                // ends the whole run, so later folders stay as they were.
                DeleteDemoItems(privateFolder);
                CreateDemoItems(privateFolder, "Private");

                DeleteDemoItems(businessFolder);
                CreateDemoItems(businessFolder, "Business");

                DeleteDemoItems(meetingFolder);
                CreateDemoItems(meetingFolder, "Meeting");

                // "Done" is shown only when all three folders were processed without an exception.
                MessageBox.Show("Done");
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
                MessageBox.Show(ex.Message);
            }
            finally
            {
                GC.Collect();
                GC.WaitForPendingFinalizers();
            }
        }
        #endregion demoMethods

        #region helper

        /// <summary>
        /// centralize COMObject disposing; try catch production
        /// </summary>
        internal static void ReleaseComObject(Object o)
        {
            try
            {
                // Null and objects that are not COM objects are ignored, and a failing release is
                // only logged, so cleanup code can call this freely.
                if (o != null && System.Runtime.InteropServices.Marshal.IsComObject(o))
                {
                    // Free unreferenced COM Object
                    System.Runtime.InteropServices.Marshal.FinalReleaseComObject(o);
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }
        #endregion helper
    }
}
