/*
 * Edits the add-in's stored options through the shared SettingsStore singleton. OnLoad copies
 * store values into the controls of six pages, and OK copies them back and persists them with
 * SaveSettings(true). The left accordion menu switches pages in navFrame by converting each menu
 * item's Tag to a page index. Choosing a language rebuilds the date-format list for that culture.
 * The debug page's menu item is shown only when an environment variable is set to "1".
 */
using DevExpress.XtraEditors;
using Zaltabex.OutlookTodoPane.Business;
using Zaltabex.OutlookTodoPane.Util;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Zaltabex.OutlookTodoPane.Controls.Settings
{
    public partial class SettingsDialog : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Assigned in OnLoad. All Init methods and SaveSettings dereference it, so they must not
        /// run before the form has loaded.
        /// </summary>
        private SettingsStore SettingsInstance { get; set; }

        public SettingsDialog()
        {
            InitializeComponent();

            // Selects the appointment item in the menu; its Tag "0" matches the first page, which
            // the designer already selects in navFrame.
            settingsMenu.SelectElement(settingsMenuApp);

            // The user-level value wins. The machine-level value is read only when the user value
            // is null or empty, so a user value of "0" hides the page even if the machine value is
            // "1".
            string debugEnv = Environment.GetEnvironmentVariable("ZALTABEX_TODOPANE_DEBUG", EnvironmentVariableTarget.User);
            if (String.IsNullOrEmpty(debugEnv))
                debugEnv = Environment.GetEnvironmentVariable("ZALTABEX_TODOPANE_DEBUG", EnvironmentVariableTarget.Machine);

            // Only the exact string "1" shows the menu item; "true" or " 1" keep it hidden. The
            // debug page itself stays in navFrame either way.
            settingsMenuDebug.Visible = !String.IsNullOrEmpty(debugEnv) && (debugEnv == "1");
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            SettingsInstance = SettingsStore.Instance;

            // Subscribed before InitMiscPage, so assigning cmbLanguage.SelectedIndex there runs
            // the handler and fills cmbDateFormat.
            cmbLanguage.SelectedIndexChanged += CmbLanguage_SelectedIndexChanged;

            // Order matters only for InitMiscPage, which needs the subscription above.
            // InitDebugPage reads SettingsStore.Instance directly rather than the dialog's
            // controls.
            InitAppointmentPage();
            InitTaskPage();
            InitMiscPage();
            InitLicensePage();
            InitAboutPage();
            InitDebugPage();
        }


        // -------------------------------------------------------------
        // Shows License-Page
        // -------------------------------------------------------------
        public void ActivateLicensePage()
        {
            // Through SelectedElementChanged, the Tag "3" of this item switches navFrame to the
            // licence page at index 3.
            settingsMenu.SelectElement(settingsMenuLic);
        }


        // -------------------------------------------------------------
        // OK-Button Clickd
        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK carries DialogResult.OK and is the AcceptButton, so both a click and Enter
            // save first, and then the form closes.
            SaveSettings();
        }

        private string GetSelectedCultureName()
        {
            // Keeps everything after the first two characters of the culture name. For example,
            // "de-CH" gives "-CH", so choosing English yields "en-CH". This assumes a two-letter
            // language prefix.
            string country = Thread.CurrentThread.CurrentCulture.Name.Substring(2);

            // Index 0 and any unknown index, including -1 when nothing is selected, return an
            // empty name. Callers treat that as "use the current thread culture".
            if (cmbLanguage.SelectedIndex == 0) return "";
            if (cmbLanguage.SelectedIndex == 1) return "en" + country;
            if (cmbLanguage.SelectedIndex == 2) return "de" + country;
            return "";
        }
        // Save Option-Settings
        public void SaveSettings()
        {
            // Writes each control back into the store, mirroring the Init methods pair by pair.
            // Nothing is persisted until the closing SaveSettings(true).
            SettingsInstance.LicenseHolder = txtLicenseHolder.Text;

            // Appointment-Page Settings
            SettingsInstance.ShowTodayButton = chkShowToday.IsOn;
            // Names don't line up one-to-one. chkShowToday feeds ShowTodayButton, and
            // chkShowDateHeader feeds ShowToday; InitAppointmentPage uses the same pairing.
            SettingsInstance.ShowAppointmentList = chkShowAppointments.IsOn;
            SettingsInstance.ShowToday = chkShowDateHeader.IsOn;
            SettingsInstance.DrawBoldDates = chkHighlightDays.IsOn;
            SettingsInstance.DrawCategoryFullWidth = chkFillCategoryColor.IsOn;
            SettingsInstance.HideFreeBusyStatus = chkHideAppFree.IsOn;
            // SpinEdit.Value is a decimal. IsFloatValue is false, so the editor holds whole
            // numbers and the int cast loses nothing.
            SettingsInstance.UpcommingAppointmentDays = (int)spinAppDays.Value;
            SettingsInstance.MaxAppointments = (int)spinDispApp.Value;
            // Reads back the folder list that InitAppointmentPage loaded into the chooser with
            // AddFolders.
            SettingsInstance.AppointmentFolders = appFolderSrc.GetSelectedFolders();
            SettingsInstance.HideWeekNumbers = chkHideWeekNumbers.IsOn;

            // Task-Page Settings
            SettingsInstance.ShowTaskList = chkShowTasks.IsOn;
            SettingsInstance.ShowTaskDueDate = chkShowTaskDueDate.IsOn;
            SettingsInstance.DrawTaskCategoryFullWidth = chkTaskCategoryColor.IsOn;
            SettingsInstance.TasksOverdueRedColor = chkTaskOverdueRed.IsOn;
            SettingsInstance.MaxTasks = (int)spinDispTask.Value;
            SettingsInstance.TaskFolders = taskFolderSrc.GetSelectedFolders();

            // Misc-Settings
            SettingsInstance.RefreshTimerInterval = trackBarRefeshTimer.Value;
            // trackBarDelay has a designer minimum of 1, so StartupDelay is never below 1. The
            // refresh interval may be 0, which its label shows as disabled.
            SettingsInstance.StartupDelay = trackBarDelay.Value;

            SettingsInstance.EnableExceptionLog = chkEnableLogfile.Checked;
            SettingsInstance.EnableTraceLog = chkEnableTrace.Checked;

            // Stores an empty string for the system language, or a name such as "de-CH".
            SettingsInstance.CultureInfo = GetSelectedCultureName();

            // EditValue holds an enum member name written by InitMiscPage. A string that doesn't
            // parse, such as one in different letter case, falls back to WeekNumberRule.Default.
            if (Enum.TryParse(cmbWeekNrRule.EditValue.ToString(), out DevExpress.XtraEditors.Controls.WeekNumberRule weekRule))
            {
                SettingsInstance.WeekNumberRule = weekRule;
            }
            else
            {
                SettingsInstance.WeekNumberRule = DevExpress.XtraEditors.Controls.WeekNumberRule.Default; 
            }

            // Same round trip as the week rule: InitMiscPage puts enum names in the list, and an
            // unparsable name stores CalendarFirstDayOfWeek.Default.
            if (Enum.TryParse(cmbFirstDayOfWeek.EditValue.ToString(), out CalendarFirstDayOfWeek firstDay))
            {
                SettingsInstance.FirstDayOfWeek = firstDay;
            }
            else
            {
                SettingsInstance.FirstDayOfWeek = CalendarFirstDayOfWeek.Default;
            }

            // The "as" cast stores null when no item is selected or the selection isn't a
            // SupportedDateFormat.
            SettingsInstance.CustomDateFormat = cmbDateFormat.SelectedItem as SupportedDateFormat;

            // Save new Settings Values
            SettingsInstance.SaveSettings(true);         
        }



        // -------------------------------------------------------------
        // Selection of a Node in navigation-bar changed
        // -------------------------------------------------------------
        private void settingsMenu_SelectedElementChanged(object sender, DevExpress.XtraBars.Navigation.SelectedElementChangedEventArgs e)
        {
            // A null element, such as a cleared selection, leaves the current page shown. The Tags
            // "0" to "5" must match navFrame.Pages order: app, task, misc, lic, about, debug. A
            // null Tag converts to 0.
            if (e.Element != null)
            {
                navFrame.SelectedPageIndex = Convert.ToInt32(e.Element.Tag);
            }
        }


        // Appointment page init
        protected void InitAppointmentPage()
        {
            // Reverse of SaveSettings, with the same control-to-property pairs.
            chkShowToday.IsOn = SettingsInstance.ShowTodayButton;
            chkShowAppointments.IsOn = SettingsInstance.ShowAppointmentList;
            chkShowDateHeader.IsOn = SettingsInstance.ShowToday;
            chkHighlightDays.IsOn = SettingsInstance.DrawBoldDates;
            chkFillCategoryColor.IsOn = SettingsInstance.DrawCategoryFullWidth;
            spinDispApp.Value = SettingsInstance.MaxAppointments;
            spinAppDays.Value = SettingsInstance.UpcommingAppointmentDays;
            chkHideAppFree.IsOn = SettingsInstance.HideFreeBusyStatus;
            chkHideWeekNumbers.IsOn = SettingsInstance.HideWeekNumbers;

            // Preloads the chooser; SaveSettings later reads the result back with
            // GetSelectedFolders.
            appFolderSrc.AddFolders(SettingsInstance.AppointmentFolders);
        }

        // Task page init
        protected void InitTaskPage()
        {
            chkShowTasks.IsOn = SettingsInstance.ShowTaskList;
            chkShowTaskDueDate.IsOn = SettingsInstance.ShowTaskDueDate;
            chkTaskCategoryColor.IsOn = SettingsInstance.DrawTaskCategoryFullWidth;
            chkTaskOverdueRed.IsOn = SettingsInstance.TasksOverdueRedColor;
            spinDispTask.Value = SettingsInstance.MaxTasks;

            // Task folders round-trip the same way through taskFolderSrc.
            taskFolderSrc.AddFolders(SettingsInstance.TaskFolders);
        }

        // Misc page init
        protected void InitMiscPage()
        {
            // Recent log-file
            lblLogfile.Text = ErrorLogger.GetLogFilePath();
            // If the file doesn't exist, the label shows a resource message and the open button is
            // disabled. btnOpenLogFile_Click checks existence again, so that message is never
            // launched.
            if (!File.Exists(lblLogfile.Text))
            {
                lblLogfile.Text = Zaltabex.OutlookTodoPane.Properties.Resources.NoLogfileFound;
                btnOpenLogFile.Enabled = false;
            }

            // Setting Value in code doesn't raise Scroll, so the handler is called by hand to fill
            // the label. A stored value outside the bar's range makes the assignment throw
            // ArgumentOutOfRangeException; for the delay bar, that includes 0.
            trackBarRefeshTimer.Value = SettingsInstance.RefreshTimerInterval;
            trackBarRefeshTimer_Scroll(trackBarRefeshTimer, new EventArgs());

            trackBarDelay.Value = SettingsInstance.StartupDelay;
            trackBarDelay_Scroll(trackBarDelay, new EventArgs());

            chkEnableLogfile.Checked = SettingsInstance.EnableExceptionLog;
            chkEnableTrace.Checked = SettingsInstance.EnableTraceLog;

            // Maps the stored name's prefix to an index. "de-CH" gives 2, an empty name gives 0,
            // and an unlisted language such as "fr-FR" also gives 0. The index change runs
            // CmbLanguage_SelectedIndexChanged.
            if (String.IsNullOrEmpty(SettingsInstance.CultureInfo))
                cmbLanguage.SelectedIndex = 0;
            else if (SettingsInstance.CultureInfo.ToLower().StartsWith("en"))
                cmbLanguage.SelectedIndex = 1;
            else if (SettingsInstance.CultureInfo.ToLower().StartsWith("de"))
                cmbLanguage.SelectedIndex = 2;
            else 
                cmbLanguage.SelectedIndex = 0;

            // The items are enum names as strings, and EditValue is set to the stored member's
            // name, so SaveSettings can parse it back with Enum.TryParse.
            cmbWeekNrRule.Properties.Items.Clear();
            cmbWeekNrRule.Properties.Items.AddRange(Enum.GetNames(typeof(DevExpress.XtraEditors.Controls.WeekNumberRule)));

            cmbWeekNrRule.EditValue = SettingsInstance.WeekNumberRule.ToString();

            // Same name-based round trip for the first day of the week.
            cmbFirstDayOfWeek.Properties.Items.Clear();
            cmbFirstDayOfWeek.Properties.Items.AddRange(Enum.GetNames(typeof(CalendarFirstDayOfWeek)));

            cmbFirstDayOfWeek.EditValue = SettingsInstance.FirstDayOfWeek.ToString();
        }


        private void CmbLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            CultureInfo cultInfo;
            // An empty name means the current thread culture. Otherwise a name such as "en-CH" is
            // built into a new CultureInfo.
            string language = GetSelectedCultureName();
            if (!String.IsNullOrEmpty(language))
            {
                cultInfo = new CultureInfo(language);
            }
            else
            {
                cultInfo = Thread.CurrentThread.CurrentCulture;
            }
            // The list is rebuilt on every language change, which drops any earlier selection in
            // the combo.
            cmbDateFormat.Properties.Items.Clear();
            cmbDateFormat.Properties.Items.AddRange(SupportedDateFormat.GetSupportedDateFormats(cultInfo));
            // The stored format renders its preview in the newly chosen culture. Re-selecting it
            // only works if it equals one of the freshly created list items; none is stored when
            // the dialog was saved with no format selected.
            if (SettingsInstance.CustomDateFormat != null)
                SettingsInstance.CustomDateFormat.PreviewCulture = cultInfo;
            cmbDateFormat.SelectedItem = SettingsInstance.CustomDateFormat;
        }

        // Open Logfile
        private void btnOpenLogFile_Click(object sender, EventArgs e)
        {
            // The label may hold the "no log file" resource text instead of a path; File.Exists
            // rejects it, so nothing is started.
            if (!String.IsNullOrEmpty(lblLogfile.Text))
            {
                if (File.Exists(lblLogfile.Text))
                {
                    ProcessStartInfo psi = new ProcessStartInfo(lblLogfile.Text);
                    Process.Start(psi);
                }
            }
        }


        private void trackBarRefeshTimer_Scroll(object sender, System.EventArgs e)
        {
            // A value of 0 shows the disabled text. Any other value is formatted into the resource
            // string, so 5 fills its placeholder with 5.
            if (trackBarRefeshTimer.Value == 0)
                lblRefreshInterval.Text = Zaltabex.OutlookTodoPane.Properties.Resources.BackgroundRefreshDisabled;
            else
                lblRefreshInterval.Text = String.Format(Zaltabex.OutlookTodoPane.Properties.Resources.RefreshEveryXMinute, trackBarRefeshTimer.Value);
        }

        private void trackBarDelay_Scroll(object sender, System.EventArgs e)
        {
            // Formats the delay value into the resource string's placeholder; because the bar's
            // minimum is 1, the lowest value shown is 1.
            lblDelayInSeconds.Text = String.Format(Zaltabex.OutlookTodoPane.Properties.Resources.StartupDelayXSeconds, trackBarDelay.Value);
        }


        // License page init
        protected void InitLicensePage()
        {
            // The status text comes from the store and is refreshed again after a successful
            // activation call.
            lblLicenseStatus.Text = SettingsInstance.LicenseStatusText;
            txtLicenseHolder.Text = SettingsInstance.LicenseHolder;

            SetLicenseControlsEnabledState();
        }

        private void SetLicenseControlsEnabledState()
        {
        }

        // EditValueChanging event for txtLicenseHolder
        private void txtLicenseHolder_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            SetLicenseControlsEnabledState();
        }

        // Buttion activate license clicked
        private async void btnActivateLicense_Click(object sender, EventArgs e)
        {
            // The wait cursor is restored in finally, even if activation throws. An empty holder
            // name skips activation but still resets the cursor.
            Cursor oldCursor = Cursor;

            try
            {
                Cursor = Cursors.WaitCursor;

                if (!String.IsNullOrEmpty(txtLicenseHolder.Text))
                {
                    // The await resumes on the UI thread's context, so the status label is updated
                    // from the UI thread.
                    await Util.Utility.ActivateClient(txtLicenseHolder.Text);
                    lblLicenseStatus.Text = SettingsInstance.LicenseStatusText;
                }

                SetLicenseControlsEnabledState();
            }
            finally
            {
                Cursor = oldCursor;
            }
        }

        // Buy license button clicked
        private void btnLicByNow_Click(object sender, EventArgs e)
        {
            string url;
            // The page language follows the thread culture, not the language chosen in
            // cmbLanguage; only "de" picks the German page.
            if (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "de")
                url = "https://www.vendor.example/todopane-preise-de/";
            else
                url = "https://www.vendor.example/en/todopane-prices-en/";
            ProcessStartInfo psi = new ProcessStartInfo(url);
            Process.Start(psi);
        }


        // Homepage link clicked
        private void lblAboutHomepage_Click(object sender, EventArgs e)
        {
            string url;
            // Same culture rule as the buy button: "de" opens the German homepage, and any other
            // language opens the English one.
            if (Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName == "de")
                url = "https://www.vendor.example/";
            else
                url = "https://www.vendor.example/en/home/";
            ProcessStartInfo psi = new ProcessStartInfo(url);
            Process.Start(psi);
        }
        // About page init
        protected void InitAboutPage()
        {
            lblProductVersion.Text = SettingsInstance.AssemblyVersionToShortString();

            // 1970-01-01 marks "never checked" and leaves the label empty. Other dates are shown
            // as long dates in the current culture.
            if (SettingsInstance.LastUpdateCheck != new DateTime(1970, 1, 1))
            {
                lblLastUpdateCheck.Text = SettingsInstance.LastUpdateCheck.ToLongDateString();
            }
            else
            {
                lblLastUpdateCheck.Text = "";
            }
        }

        // debug init
        protected void InitDebugPage()
        {
            // All three combos get the same folder objects from the stored settings, not from
            // unsaved edits in the appointment folder chooser.
            cmbDemoPrivateCal.Properties.Items.Clear();
            cmbDemoBusinessCal.Properties.Items.Clear();
            cmbDemoMeetingCal.Properties.Items.Clear();

            foreach (OutlookFolderItem calendarFolder in SettingsStore.Instance.AppointmentFolders)
            {
                cmbDemoPrivateCal.Properties.Items.Add(calendarFolder);
                cmbDemoBusinessCal.Properties.Items.Add(calendarFolder);
                cmbDemoMeetingCal.Properties.Items.Add(calendarFolder);
            }
        }


        // Button to Recreate Demo-Date clicked
        private void btnDemoDates_Click(object sender, EventArgs e)
        {
            // All three combos must have a selection. The same folder may be chosen more than
            // once.
            if (cmbDemoPrivateCal.SelectedItem == null || cmbDemoBusinessCal.SelectedItem == null || cmbDemoMeetingCal.SelectedItem == null)
            {
                MessageBox.Show("Please define Private/Business/Meeting stores", "Rest Dates", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Only OK in the confirmation box goes on to recreate the appointments.
            if (MessageBox.Show("Do you really want to recreate all demo appointments?", "Demo Appointments", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.OK)
            {
                try
                {
                    // Any exception is shown as its message text, and the dialog stays open.
                    OutlookHelper.CreateDemoAppointments((OutlookFolderItem) cmbDemoPrivateCal.SelectedItem, (OutlookFolderItem) cmbDemoBusinessCal.SelectedItem, (OutlookFolderItem) cmbDemoMeetingCal.SelectedItem);
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }

            }
        }

        private void chkDebugAccExpandMode_CheckedChanged(object sender, EventArgs e)
        {
            // One check box sets all six accordions to Multiple when checked and Single when
            // cleared. Clearing it therefore also sets Single on accCtrlAbout and accCtrlDebug,
            // which the designer had set to Multiple.
            appAccCtrl.ExpandElementMode = (chkDebugAccExpandMode.Checked == true ? DevExpress.XtraBars.Navigation.ExpandElementMode.Multiple : DevExpress.XtraBars.Navigation.ExpandElementMode.Single);
            accCtrlTask.ExpandElementMode = (chkDebugAccExpandMode.Checked == true ? DevExpress.XtraBars.Navigation.ExpandElementMode.Multiple : DevExpress.XtraBars.Navigation.ExpandElementMode.Single);
            accCtrlMisc.ExpandElementMode = (chkDebugAccExpandMode.Checked == true ? DevExpress.XtraBars.Navigation.ExpandElementMode.Multiple : DevExpress.XtraBars.Navigation.ExpandElementMode.Single);
            accCtrlLic.ExpandElementMode = (chkDebugAccExpandMode.Checked == true ? DevExpress.XtraBars.Navigation.ExpandElementMode.Multiple : DevExpress.XtraBars.Navigation.ExpandElementMode.Single);
            accCtrlAbout.ExpandElementMode = (chkDebugAccExpandMode.Checked == true ? DevExpress.XtraBars.Navigation.ExpandElementMode.Multiple : DevExpress.XtraBars.Navigation.ExpandElementMode.Single);
            accCtrlDebug.ExpandElementMode = (chkDebugAccExpandMode.Checked == true ? DevExpress.XtraBars.Navigation.ExpandElementMode.Multiple : DevExpress.XtraBars.Navigation.ExpandElementMode.Single);
        } 

        private void btnTest_Click(object sender, EventArgs e)
        {
            // The picker is limited to calendar folders and is disposed when the block ends. With
            // OK and a selection, it builds a "Name (recipient)" string and reads the item's entry
            // and store IDs.
            using (SharedFolderPicker picker = new SharedFolderPicker())
            {
                picker.SharedFolderType = Outlook.OlDefaultFolders.olFolderCalendar;

                if (picker.ShowDialog(this) == DialogResult.OK)
                {
                    if (picker.SelectedItem != null)
                    {
                        string displayItem = $"{picker.SelectedItem.Name} ({picker.SelectedRecipient})";
                        string itemID = picker.SelectedItem.EntryId;
                        string StoreId = picker.SelectedItem.StoreId;

                    }
                }
            }
        }
    }
}
