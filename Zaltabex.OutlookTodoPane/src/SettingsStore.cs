/*
 * Keeps the add-in's user settings and license state in one shared object that is read from and
 * written to values under a single key in the current user's registry hive. The first access to
 * Instance builds the object, and its constructor runs LoadSettings, which fills every property
 * from stored values or defaults. SaveSettings writes them all back and, by default, clears the
 * cached license result so the next IsProVersion read checks the license again. Folder lists are
 * stored as XML, but an older pipe-separated form is still read. The class also formats version
 * text and a plain-text dump of the settings for diagnostics.
 */
using DevExpress.XtraEditors.Controls;
using Microsoft.Win32;
using Zaltabex.OutlookTodoPane.Business;
using Zaltabex.OutlookTodoPane.Core;
using Zaltabex.OutlookTodoPane.Properties;
using Zaltabex.OutlookTodoPane.Util;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Reflection;
using System.Text;
using System.Threading;

namespace Zaltabex.OutlookTodoPane
{
    /// <summary>
    /// Session class, which holds all information like
    ///   main settings etc
    /// </summary>
    public class SettingsStore
    {
        /// <summary>
        /// Returns the single shared store; the Nested holder class builds it on first use, and
        /// that triggers a full LoadSettings.
        /// </summary>
        public static SettingsStore Instance { get { return Nested.Instance; } }

        /// <summary>
        /// Relative to HKEY_CURRENT_USER; every load and save opens this key again, so nothing
        /// holds it open between calls.
        /// </summary>
        private const string BaseSettingsKey = @"Software\Zaltabex\OutlookTodoPane";

        /// <summary>
        /// Caches the license check: null means not checked yet. Setting it back to null in
        /// SaveSettings forces a new check.
        /// </summary>
        private bool? isProVersion;

        public bool TaskPaneVisibility { get; set; }
        public int CalendarSplitterPosition { get; set; }
        public int ContentSplitterPosition { get; set; }
        public int TaskPaneWidth { get; set; }
        public int RefreshTimerInterval { get; set; }
        public int StartupDelay { get; set; }
        public bool EnableExceptionLog { get; set; }
        public bool EnableTraceLog { get; set; }
        public string CultureInfo { get; set; }
        public bool ShowAppointmentList { get; set; }
        public int MaxAppointments { get; set; }
        public int UpcommingAppointmentDays { get; set; }
        public bool DrawCategoryFullWidth { get; set; }
        public bool ShowToday { get; set; }
        public List<OutlookFolderItem> AppointmentFolders { get; set; }
        public string DefaultCalendar { get; set; }
        public bool ShowTodayButton { get; set; }
        public bool DrawBoldDates { get; set; }
        public bool HideFreeBusyStatus { get; set; }
        public WeekNumberRule WeekNumberRule { get; set; }
        public CalendarFirstDayOfWeek FirstDayOfWeek { get; set; }
        public SupportedDateFormat CustomDateFormat { get; set; }
        public bool HideWeekNumbers { get; set; }
        public bool ShowTaskList { get; set; }
        public int MaxTasks { get; set; }
        public bool ShowTaskDueDate { get; set; }
        public bool DrawTaskCategoryFullWidth { get; set; }
        public bool TasksGroupItemsEnabled { get; set; }
        public bool TasksOrderByCategory { get; set; }
        public bool TasksOrderByEmptyDueDateLast { get; set; }
        public bool TasksOverdueRedColor { get; set; }
        public List<OutlookFolderItem> TaskFolders { get; set; }
        private string licenseHolder = null;
        /// <summary>
        /// The setter trims surrounding whitespace and keeps null as null, so a pasted holder name
        /// with trailing spaces is stored and checked without them.
        /// </summary>
        public string LicenseHolder
        {
            get { return licenseHolder; }
            set { licenseHolder = value?.Trim(); }
        }
        public string LicenseNumber { get; set; }
        public DateTime LicenseEndDate { get; set; }
        public DateTime LicenseValidTill { get; set; }
        public string LicenseStatusText { get; set; }

        public string TrialLicenseSignature { get; set; }
        public DateTime TrialLicenseDueDate { get; set; }

        public string UpdateServiceUrl { get; set; }
        public bool TempSwitch { get; set; }

        /// <summary>
        /// Runs GetVersionStatus only on the first read after load or after a resetting save, then
        /// returns the cached answer. That first read can also send a license notification.
        /// </summary>
        public bool IsProVersion {
            get {
                if (!isProVersion.HasValue)
                {
                    DebugTracer.Trace($"ProVersion check Status");
                    isProVersion = GetVersionStatus();
                }
                DebugTracer.Trace($"return ProVersion state from cache");
                return isProVersion.Value;
            }
        }
        /// <summary>
        /// Set by GetVersionStatus: true when no license holder is stored and the trial path was
        /// taken.
        /// </summary>
        public bool IsTrialLicense { get; protected set; }
        /// <summary>
        /// Only ever set to true, by GetVersionStatus when the license is invalid, expired or past
        /// its end date; nothing shown resets it.
        /// </summary>
        public bool HasLicenseMessage { get; protected set; }
        public Font DefaultFont { get; protected set; }
        public Color DefaultBlackFontColor { get; protected set; }
        public Font DefaultBoldFont { get; protected set; }
        public Color DefaultBoldBlackFontColor { get; protected set; }

        public bool RunAsync { get; set; }
        public DateTime LastUpdateCheck { get; set; }

        public FileVersionInfo AssemblyFileVersion { get; protected set; }
        public Version AssemblyVersion { get; protected set; }

        #region Constructor
        /// <summary>
        /// Private, so instances come only from Nested. Settings are loaded once here; a later
        /// LoadSettings call reloads them into the same object.
        /// </summary>
        private SettingsStore()
        {
            LoadSettings();
        }
        #endregion

        #region Methods
        /// <summary>
        /// Save key to the Registry
        /// </summary>
        /// <param name="keyName">Keyname</param>
        /// <param name="keyValue">Keyvalue</param>
        /// <param name="keyValueType">Registry Keyvaluetype</param>
        private void SaveSetting(string keyName, Object keyValue, RegistryValueKind keyValueType)
        {
            RegistryKey key = null;
            try
            {
                // Opens the key for writing and creates it if it does not exist yet, so the first
                // save on a clean profile still works.
                key = Registry.CurrentUser.OpenSubKey(BaseSettingsKey, true);
                if (key == null)
                {
                    key = Registry.CurrentUser.CreateSubKey(BaseSettingsKey);
                }

                key.SetValue(keyName, keyValue, keyValueType);
            }

            finally
            {
                // The finally block closes the key even when SetValue throws; the exception itself
                // still goes to the caller.
                if (key != null) key.Dispose();
            }
        }
        /// <summary>
        /// Load setting from the Registry
        /// </summary>
        /// <typeparam name="T">Param type</typeparam>
        /// <param name="keyName">Keyname</param>
        /// <param name="defaultValue">Keyvalue</param>
        private T LoadSetting<T>(string keyName, T defaultValue)
        {
            // Returns the default when the key or the value is missing.
            T keyValue = defaultValue;
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(BaseSettingsKey))
            {
                if (key != null)
                {
                    // The stored value must already be of type T (DWord for int, QWord for long,
                    // String for string). Otherwise the cast throws, and the catch in LoadSettings
                    // stops loading the rest of the settings.
                    keyValue = (T)key.GetValue(keyName, defaultValue);
                }
            }

            return keyValue;
        }
        /// <summary>
        /// Load setting from the Registry
        /// </summary>
        public void LoadSettings()
        {
            try
            {
                DebugTracer.Trace("SettingsStore Init Loading Settings . . .");

                // Read first so tracing is switched on before the other load steps write trace
                // output.
                EnableTraceLog = LoadSetting("EnableTraceLog", 0) == 1;

                if (EnableTraceLog)
                {
                    DebugTracer.EnableTrace();
                }

                DebugTracer.Trace("SettingsStore Loading Settings . . .");

                // Must be set before HandleUpdateVersion, which compares the saved version with
                // it.
                AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version;

                // Can switch off the trace log that was just enabled, when the saved version is
                // older.
                HandleUpdateVersion();

                LoadDefaultFontSettings();

                // Licensing
                LicenseHolder = LoadSetting("LicenseHolder", "");
                LicenseNumber = LoadSetting("LicenseNumber", "");

                // Dates are stored as DateTime.Ticks in a QWord. A value of 0 means never stored
                // and maps to 1970-01-01, which lies in the past for the license comparisons.
                long modelValue = LoadSetting("LicenseValidTill", (long)0);

                if (modelValue != 0)
                {
                    LicenseValidTill = new DateTime(modelValue);
                }
                else
                {
                    LicenseValidTill = new DateTime(1970, 1, 1);
                }
                modelValue = LoadSetting("LicenseEndDate", (long)0);
                if (modelValue != 0)
                {
                    LicenseEndDate = new DateTime(modelValue);
                }
                else
                {
                    LicenseEndDate = new DateTime(1970, 1, 1);
                }

                TrialLicenseSignature = LoadSetting("TrialLicenseSignature", "");
                modelValue = LoadSetting("TrialLicenseDueDate", (long)0);
                if (modelValue != 0)
                {
                    TrialLicenseDueDate = new DateTime(modelValue);
                }
                else
                {
                    TrialLicenseDueDate = new DateTime(1970, 1, 1);
                }

                // Update service
                UpdateServiceUrl = LoadSetting("UpdateServiceUrl", "");

                // TaskPane
                TaskPaneVisibility = LoadSetting("Visible", 0) == 1;
                TaskPaneWidth = LoadSetting("TaskPaneWidth", 225);
                RefreshTimerInterval = LoadSetting("RefreshTimerInterval", 0);
                // Defaults to on: a missing value gives 1, so RunAsync is true.
                RunAsync = LoadSetting("RunAsync", 1) == 1;
                StartupDelay = LoadSetting("StartupDelay", 5);
                // Clamps to at least one, so a stored 0 or a negative value becomes 1.
                StartupDelay = StartupDelay < 1 ? 1 : StartupDelay;
                EnableExceptionLog = LoadSetting("EnableExceptionLog", 1) == 1;
                CultureInfo = LoadSetting("CultureInfo", "");
                string activeCulture = Thread.CurrentThread.CurrentCulture.Name;

                // With no stored culture, the thread culture is used only when its name starts
                // with "de" or "en"; any other culture leaves CultureInfo empty.
                if (string.IsNullOrEmpty(CultureInfo))
                {
                    if (activeCulture.StartsWith("de") || activeCulture.StartsWith("en"))
                    {
                        CultureInfo = activeCulture;
                    }
                }
                else
                {
                    // Keeps the stored language and takes the region from the thread culture:
                    // stored "de-DE" with active "en-US" gives "de-US".
                    CultureInfo = CultureInfo.Substring(0, 2) + activeCulture.Substring(2);
                }

                DrawBoldDates = LoadSetting("DrawBoldDates", 1) == 1;
                ShowTodayButton = LoadSetting("ShowTodayButton", 0) == 1;

                // The stored integer is turned into text and parsed back into the enum;
                // WeekNumberRule.Default is used only when the parse fails.
                if (Enum.TryParse<WeekNumberRule>(LoadSetting("WeekNumberRule", -1).ToString(), out var weekRule))
                    WeekNumberRule = weekRule;
                else
                    WeekNumberRule = WeekNumberRule.Default;

                if (Enum.TryParse<CalendarFirstDayOfWeek>(LoadSetting("FirstDayOfWeek", -1).ToString(), out var firstDay))
                    FirstDayOfWeek = firstDay;
                else
                    FirstDayOfWeek = CalendarFirstDayOfWeek.Default;

                // Builds the date format with the culture worked out above, so CultureInfo has to
                // be set before this line.
                CustomDateFormat = SupportedDateFormat.FromFormatString(LoadSetting("CustomDateFormat", ""), new System.Globalization.CultureInfo(CultureInfo));

                ShowAppointmentList = LoadSetting("ShowAppointmentList", 1) == 1;
                DefaultCalendar = LoadSetting("DefaultCalendar", "");
                MaxAppointments = LoadSetting("MaxAppointments", 30);
                UpcommingAppointmentDays = LoadSetting("UpcommingAppointmentDays", 30);
                DrawCategoryFullWidth = LoadSetting("DrawCategoryFullWidth", 0) == 1;
                ShowToday = LoadSetting("ShowToday", 0) == 1;
                HideFreeBusyStatus = LoadSetting("HideFreeBusyStatus", 0) == 1;
                HideWeekNumbers = LoadSetting("HideWeekNumbers", 0) == 1;
                // Both folder lists are created new on every load, so reloading never adds to
                // earlier entries.
                AppointmentFolders = new List<OutlookFolderItem>();
                OutlookFolderItemFromXmlString(AppointmentFolders, LoadSetting("AppointmentFolders", ""));

                ShowTaskList = LoadSetting("ShowTaskList", 1) == 1;
                MaxTasks = LoadSetting("MaxTasks", 30);
                ShowTaskDueDate = LoadSetting("ShowTaskDueDate", 0) == 1;
                DrawTaskCategoryFullWidth = LoadSetting("DrawTaskCategoryFullWidth", 0) == 1;
                TasksGroupItemsEnabled = LoadSetting("TasksGroupItemsEnabled", 1) == 1;
                TasksOrderByCategory = LoadSetting("TasksOrderByCategory", 0) == 1;
                TasksOrderByEmptyDueDateLast = LoadSetting("TasksOrderByEmptyDueDateLast", 0) == 1;
                TasksOverdueRedColor = LoadSetting("TasksOverdueRedColor", 0) == 1;
                TaskFolders = new List<OutlookFolderItem>();
                OutlookFolderItemFromXmlString(TaskFolders, LoadSetting("TaskFolders", ""));

                CalendarSplitterPosition = LoadSetting("CalendarSplitterPosition", 0);
                ContentSplitterPosition = LoadSetting("ContentSplitterPosition", 0);

                // Time of the last update check, stored as ticks under the value name "CheckVal".
                long lastCheckTicks = LoadSetting("CheckVal", (long)0);
                if (lastCheckTicks != 0)
                {
                    LastUpdateCheck = new DateTime(lastCheckTicks);
                }
                else
                {
                    LastUpdateCheck = new DateTime(1970, 1, 1);
                }

                TempSwitch = LoadSetting("TempSwitch", 0) == 1;
            }
            catch (Exception ex)
            {
                // Any failure ends loading at that point; properties not reached yet keep their
                // previous or default values.
                ErrorLogger.Log(ex);
            }
        }

        private void HandleUpdateVersion() {
            string savedVersionStr = LoadSetting("Version", "");
            if (!string.IsNullOrEmpty(savedVersionStr)) {
                var savedVersion = Version.Parse(savedVersionStr);
                if (AssemblyVersion != savedVersion && savedVersion < new Version(2, 0, 2, 3)) {
                    EnableTraceLog = false;
                    SaveSetting("EnableTraceLog", (EnableTraceLog ? 1 : 0), RegistryValueKind.DWord);
                    DebugTracer.DisableTrace();
                }
            }
        }
        /// <summary>
        /// Reads the older format: entries split on '|' with empty pieces dropped. Each piece goes
        /// through OutlookFolderItem.FromString, and pieces that give null are skipped.
        /// </summary>
        private void LoadOutlookFolderItemsFromString(List<OutlookFolderItem> outlookFolderList, string stringData)
        {
            if (!String.IsNullOrEmpty(stringData))
            {
                string[] entries = stringData.Split(new char[] { '|' }, StringSplitOptions.RemoveEmptyEntries);

                foreach (string field in entries)
                {
                    OutlookFolderItem item = OutlookFolderItem.FromString(field);
                    if (item != null)
                    {
                        outlookFolderList.Add(item);
                    }
                }
            }
        }

        /// <summary>
        /// Builds the pipe-separated form that the reader above takes in, with '|' between items
        /// only, so two items A and B give "A|B".
        /// </summary>
        private string OutlookFolderItemsToString(List<OutlookFolderItem> outlookFolderList)
        {
            StringBuilder sb = new StringBuilder();
            bool first = true;
            foreach (OutlookFolderItem item in outlookFolderList)
            {
                if (!first)
                    sb.Append("|");
                sb.Append(item.ToString());
                first = false;
            }
            return sb.ToString();
        }

        /// <summary>
        /// This XML form is what SaveSettings writes and what ToOutputString prints.
        /// </summary>
        private string OutlookFolderItemToXmlString(List<OutlookFolderItem> folders)
        {
            return Utility.XmlSerialize(folders);
        }
        /// <summary>
        /// A leading '&lt;' marks XML. Anything else is taken as the older pipe-separated form, and
        /// an empty string leaves the list empty. Found items are added to the list passed in.
        /// </summary>
        private void OutlookFolderItemFromXmlString(List<OutlookFolderItem> outlookFolderList, string objString)
        {
            if (!string.IsNullOrEmpty(objString))
            {
                if(objString.StartsWith("<"))
                {
                    outlookFolderList.AddRange(Utility.XmlDeserialize<List<OutlookFolderItem>>(objString));
                }
                else
                {
                    LoadOutlookFolderItemsFromString(outlookFolderList, objString);
                }
            }
        }

        protected void LoadDefaultFontSettings()
        {
            Font defaultFont = null;
            Font defaultBoldFont = null;
            try
            {
                // Any exception while creating the preferred fonts switches both to the fallback
                // family, so regular and bold always come from the same family.
                defaultFont = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
                defaultBoldFont = new Font("Segoe UI Semibold", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            }
            catch
            {
                defaultFont = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
                defaultBoldFont = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            }

            DefaultFont = defaultFont;
            // Dark gray for regular text; the bold color below is a lighter gray.
            DefaultBlackFontColor = Color.FromArgb(59, 59, 59);

            DefaultBoldFont = defaultBoldFont;
            DefaultBoldBlackFontColor = Color.FromArgb(119, 119, 119);
        }


        /// <summary>
        /// Decides whether pro features are on and sets LicenseStatusText, IsTrialLicense and
        /// possibly HasLicenseMessage. With no license holder, it checks the trial due date and
        /// signature. Otherwise it checks the signature first, then LicenseValidTill, then
        /// LicenseEndDate. In several branches it sends the status text as a notification.
        /// </summary>
        private bool GetVersionStatus()
        {
            DebugTracer.Trace($"GetVersionStatus");

            // Reset first so a second evaluation does not keep the trial flag from an earlier run.
            IsTrialLicense = false;
            string email = FingerPrint.GetEmailAddress();
            DebugTracer.Trace($"GetVersionStatus Email: {email}");

            bool isValid = false;

            LicenseStatusText = null;

            // An empty holder name means no full license was entered, so only the trial data is
            // checked.
            if (string.IsNullOrEmpty(LicenseHolder))
            {
                DebugTracer.Trace($"GetVersionStatus VerifyTrailLicense: {TrialLicenseDueDate}");
                isValid = Utility.VerifyTrailLicense(TrialLicenseDueDate, TrialLicenseSignature);
                if (isValid)
                {
                    LicenseStatusText = string.Format(Resources.TrialLicenseValidUntil, TrialLicenseDueDate.ToShortDateString());
                }
                else
                {
                    LicenseStatusText = Resources.PleaseActivateYourTrialLicense;
                }

                DebugTracer.Trace($"GetVersionStatus TrailLicenseStatus: {LicenseStatusText}");
                IsTrialLicense = true;

                NotificationManager.Instance.SendNotification(LicenseStatusText, null);
            }
            else
            {
                DebugTracer.Trace($"GetVersionStatus VerifyLicenseSignature: {LicenseHolder}, {email}, {LicenseValidTill.ToString("yyyy-MM-dd")}, ***");
                // The holder, the mailbox address, the valid-till date and the license number all
                // go into the signature check. A change to any one of them, for example a
                // different primary address, makes the license fail.
                isValid = Utility.VerifyLicenseSignature(LicenseHolder, email, LicenseValidTill, LicenseNumber);
                if (!isValid)
                {
                    HasLicenseMessage = true;
                    LicenseStatusText = Resources.YourLicenseIsNotValid;
                    DebugTracer.Trace($"GetVersionStatus VerifyLicenseSignature: {LicenseStatusText}");
                    NotificationManager.Instance.SendNotification(LicenseStatusText, null);
                }
                else
                {
                    // Past the hard limit: the license counts as invalid even though its signature
                    // matched.
                    if (DateTime.Now.Date > LicenseValidTill)
                    {
                        isValid = false;
                        HasLicenseMessage = true;
                        LicenseStatusText = Resources.YourLicenseHasExpired;
                        DebugTracer.Trace($"GetVersionStatus VerifyLicenseSignature: {LicenseStatusText}");
                        NotificationManager.Instance.SendNotification(LicenseStatusText, null);
                    }
                    else
                    {
                        // Between LicenseEndDate and LicenseValidTill the license still counts as
                        // valid, but a warning is shown. With the end date 10 days ago and
                        // valid-till 20 days ahead, this returns true and shows the expires-on
                        // message.
                        if (DateTime.Now.Date > LicenseEndDate)
                        {
                            HasLicenseMessage = true;
                            LicenseStatusText = string.Format(Resources.YourLicenseExpiresOn, LicenseValidTill.ToShortDateString());
                            DebugTracer.Trace($"GetVersionStatus VerifyLicenseSignature: {LicenseStatusText}");
                            NotificationManager.Instance.SendNotification(LicenseStatusText, null);
                        }
                        else
                        {
                            LicenseStatusText = string.Format(Resources.ProLicense, LicenseEndDate.ToShortDateString());
                            DebugTracer.Trace($"GetVersionStatus VerifyLicenseSignature: License is valid! {LicenseStatusText}");
                        }
                    }
                }
            }

            DebugTracer.Trace($"GetVersionStatus result: {(isValid ? "true" : "false")}");
            return isValid;
        }

        /// <summary>
        /// Saves all settings to the Registry
        /// </summary>
        public void SaveSettings(bool resetLicense = true)
        {
            try
            {
                if (EnableTraceLog)
                {
                    DebugTracer.EnableTrace();
                }

                // The running version is stored so HandleUpdateVersion can find upgrades at the
                // next load.
                SaveSetting("Version", AssemblyVersionToString(), RegistryValueKind.String);
                SaveSetting("LicenseHolder", LicenseHolder, RegistryValueKind.String);
                SaveSetting("LicenseNumber", LicenseNumber, RegistryValueKind.String);
                SaveSetting("LicenseEndDate", LicenseEndDate.Ticks, RegistryValueKind.QWord);
                SaveSetting("LicenseValidTill", LicenseValidTill.Ticks, RegistryValueKind.QWord);
                SaveSetting("TrialLicenseSignature", TrialLicenseSignature, RegistryValueKind.String);
                SaveSetting("TrialLicenseDueDate", TrialLicenseDueDate.Ticks, RegistryValueKind.QWord);
                SaveSetting("Visible", TaskPaneVisibility ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("TaskPaneWidth", TaskPaneWidth, RegistryValueKind.DWord);
                SaveSetting("RefreshTimerInterval", RefreshTimerInterval, RegistryValueKind.DWord);
                SaveSetting("RunAsync", RunAsync ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("StartupDelay", StartupDelay, RegistryValueKind.DWord);
                SaveSetting("EnableExceptionLog", EnableExceptionLog ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("EnableTraceLog", EnableTraceLog ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("CultureInfo", CultureInfo, RegistryValueKind.String);
                SaveSetting("DrawBoldDates", DrawBoldDates ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("ShowTodayButton", ShowTodayButton ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("WeekNumberRule", (int)WeekNumberRule, RegistryValueKind.DWord);
                SaveSetting("FirstDayOfWeek", (int)FirstDayOfWeek, RegistryValueKind.DWord);
                // A null date format is saved as "D".
                SaveSetting("CustomDateFormat", CustomDateFormat == null ? "D" : CustomDateFormat.FormatString, RegistryValueKind.String);
                SaveSetting("ShowAppointmentList", ShowAppointmentList ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("DefaultCalendar", DefaultCalendar, RegistryValueKind.String);
                SaveSetting("MaxAppointments", MaxAppointments, RegistryValueKind.DWord);
                SaveSetting("UpcommingAppointmentDays", UpcommingAppointmentDays, RegistryValueKind.DWord);
                SaveSetting("DrawCategoryFullWidth", DrawCategoryFullWidth ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("ShowToday", ShowToday ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("HideFreeBusyStatus", HideFreeBusyStatus ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("HideWeekNumbers", HideWeekNumbers ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("AppointmentFolders", OutlookFolderItemToXmlString(AppointmentFolders), RegistryValueKind.String);
                SaveSetting("ShowTaskList", ShowTaskList ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("MaxTasks", MaxTasks, RegistryValueKind.DWord);
                SaveSetting("ShowTaskDueDate", ShowTaskDueDate ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("DrawTaskCategoryFullWidth", DrawTaskCategoryFullWidth ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("TasksGroupItemsEnabled", TasksGroupItemsEnabled ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("TasksOrderByCategory", TasksOrderByCategory ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("TasksOrderByEmptyDueDateLast", TasksOrderByEmptyDueDateLast ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("TasksOverdueRedColor", TasksOverdueRedColor ? 1 : 0, RegistryValueKind.DWord);
                SaveSetting("TaskFolders", OutlookFolderItemToXmlString(TaskFolders), RegistryValueKind.String);
                SaveSetting("CalendarSplitterPosition", CalendarSplitterPosition, RegistryValueKind.DWord);
                SaveSetting("ContentSplitterPosition", ContentSplitterPosition, RegistryValueKind.DWord);
                SaveSetting("CheckVal", LastUpdateCheck.Ticks, RegistryValueKind.QWord);
                SaveSetting("TempSwitch", TempSwitch ? 1 : 0, RegistryValueKind.DWord);

                // Passing false keeps the cached license result, so saving layout changes does not
                // rerun the license check or its notifications.
                if (resetLicense)
                {
                    isProVersion = null;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.Log(ex);
            }
        }

        #region Product activation

        /// <summary>
        /// Product activation.
        /// </summary>
        public void ActivateProLicense(String key)
        {
            // Only the number is set here; the holder and dates have to be set by the caller
            // beforehand for the signature check to pass.
            LicenseNumber = key;

            // The save clears the cached license result.
            SaveSettings(true);

            // Reading the property right away reruns GetVersionStatus, so status text and
            // notifications update now; the returned value is not used here.
            bool state = IsProVersion;
        }

        #endregion

        #region String helper

        public string AssemblyVersionToShortString()
        {
            return String.Format("v{0}.{1}.{2}", new String[] { AssemblyVersion.Major.ToString(),
                AssemblyVersion.Minor.ToString(), AssemblyVersion.Build.ToString() });
        }

        public string AssemblyVersionToString()
        {
            return String.Format("{0}.{1}.{2}.{3}", new String[] { AssemblyVersion.Major.ToString(),
                AssemblyVersion.Minor.ToString(), AssemblyVersion.Build.ToString(), AssemblyVersion.Revision.ToString() });
        }

        /// <summary>
        /// The year part is the fixed start year alone while the clock is in that year, and
        /// otherwise a range ending at the current year.
        /// </summary>
        public string GetPowerdByText()
        {
            string year = "2013";
            if (DateTime.Now.Year != 2013) {
                year = year + "-" + DateTime.Now.Year.ToString();
            }
            return string.Format("© {0} vendor.example   {1}", year, AssemblyVersionToShortString());
        }

        /// <summary>
        /// Appends a plain-text report of version, license and display settings. The license number
        /// and trial signature are left out.
        /// </summary>
        public void ToOutputString(StringBuilder builder)
        {
            builder.AppendLine("License");
            builder.AppendLine();

            builder.AppendLine("Version:             " + AssemblyVersionToString());
            builder.AppendLine("LicenseHolder:       " + LicenseHolder);
            builder.AppendLine("TrailLicenseDate:    " + TrialLicenseDueDate.ToString());
            // Any failure while reading the mailbox address or hardware key drops those two lines
            // and the report goes on.
            try
            {
                builder.AppendLine("Primary Email:       " + FingerPrint.GetEmailAddress());
                builder.AppendLine("Hardware Key:        " + FingerPrint.GetHardwareKey());
            }
            catch { }

            builder.AppendLine();
            builder.AppendLine("TaskPane");
            builder.AppendLine();
            builder.AppendLine("TaskPaneVisibility:  " + TaskPaneVisibility.ToString());
            builder.AppendLine("TaskPaneWidth:       " + TaskPaneWidth.ToString());
            builder.AppendLine("RunAsync:            " + RunAsync.ToString());
            builder.AppendLine("RefreshInterval:     " + RefreshTimerInterval.ToString());
            builder.AppendLine("StartupDelay:        " + StartupDelay.ToString());
            builder.AppendLine("EnableExceptionLog:  " + EnableExceptionLog.ToString());
            builder.AppendLine("EnableTraceLog:      " + EnableTraceLog.ToString());
            builder.AppendLine("TempSwitch:          " + TempSwitch.ToString());
            builder.AppendLine("Calendar");
            builder.AppendLine();
            builder.AppendLine("ShowTodayButton:     " + ShowTodayButton.ToString());
            builder.AppendLine("DrawBoldDates:       " + DrawBoldDates.ToString());
            builder.AppendLine("WeekNumberRule:      " + WeekNumberRule.ToString());
            builder.AppendLine("FirstDayOfWeek:      " + FirstDayOfWeek.ToString());
            builder.AppendLine("CustomDateFormat:    " + CustomDateFormat?.FormatString);
            builder.AppendLine();
            builder.AppendLine("Appointments");
            builder.AppendLine();
            builder.AppendLine("ShowAppointmentList: " + ShowAppointmentList.ToString());
            builder.AppendLine("AppointmentFolders:  " + OutlookFolderItemToXmlString(AppointmentFolders));
            builder.AppendLine("MaxAppointments:     " + MaxAppointments.ToString());
            builder.AppendLine("UpcgAppointmentDays: " + UpcommingAppointmentDays.ToString());
            builder.AppendLine("DrawCatFullWidth:    " + DrawCategoryFullWidth.ToString());
            builder.AppendLine("ShowToday:           " + ShowToday.ToString());
            builder.AppendLine("HideFreeBusyStatus:  " + HideFreeBusyStatus.ToString());
            builder.AppendLine("HideWeekNumbers:     " + HideWeekNumbers.ToString());
            builder.AppendLine();
            builder.AppendLine("Tasks");
            builder.AppendLine();
            builder.AppendLine("ShowTaskList:        " + ShowTaskList.ToString());
            builder.AppendLine("TaskFolders:         " + OutlookFolderItemToXmlString(TaskFolders));
            builder.AppendLine("DrawTCatFullWidth:   " + DrawTaskCategoryFullWidth.ToString());
            builder.AppendLine("ShowTaskDueDate:     " + ShowTaskDueDate.ToString());
            builder.AppendLine("MaxTasks:            " + MaxTasks.ToString());
            builder.AppendLine("GroupItemsEnabled:   " + TasksGroupItemsEnabled.ToString());
            builder.AppendLine("OrderByCategory:     " + TasksOrderByCategory.ToString());
            builder.AppendLine("EmptyDueDateLast:    " + TasksOrderByEmptyDueDateLast.ToString());
            builder.AppendLine("OverdueRedColor:     " + TasksOverdueRedColor.ToString());
            builder.AppendLine();
            builder.AppendLine("Splitter");
            builder.AppendLine();
            builder.AppendLine("CalendarSpPosition:  " + CalendarSplitterPosition.ToString());
            builder.AppendLine("ContentSpPosition:   " + ContentSplitterPosition.ToString());
        }

        #endregion

        #endregion

        /// <summary>
        /// The static field is initialized when Nested is first used, which delays building the
        /// store until Instance is read. The runtime's type initializer runs only once, even with
        /// several threads.
        /// </summary>
        private class Nested
        {
            internal static readonly SettingsStore Instance = new SettingsStore();
        }
    }
}
