namespace Zaltabex.OutlookTodoPane.Controls.Settings
{
    partial class SettingsDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsDialog));
            settingsMenu = new DevExpress.XtraBars.Navigation.AccordionControl();
            settingsMenuMain = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            settingsMenuApp = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            settingsMenuTask = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            settingsMenuMisc = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            settingsMenuLic = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            settingsMenuAbout = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            settingsMenuDebug = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            lineLabel = new DevExpress.XtraEditors.LabelControl();
            navFrame = new DevExpress.XtraBars.Navigation.NavigationFrame();
            appPage = new DevExpress.XtraBars.Navigation.NavigationPage();
            appAccCtrl = new DevExpress.XtraBars.Navigation.AccordionControl();
            appAccAppCnt = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            appTableLayout = new System.Windows.Forms.TableLayoutPanel();
            chkHideWeekNumbers = new DevExpress.XtraEditors.ToggleSwitch();
            chkHideAppFree = new DevExpress.XtraEditors.ToggleSwitch();
            chkShowDateHeader = new DevExpress.XtraEditors.ToggleSwitch();
            chkHighlightDays = new DevExpress.XtraEditors.ToggleSwitch();
            chkFillCategoryColor = new DevExpress.XtraEditors.ToggleSwitch();
            lblShowDayInfo = new DevExpress.XtraEditors.LabelControl();
            lblHighlightDays = new DevExpress.XtraEditors.LabelControl();
            lblAppCatColor = new DevExpress.XtraEditors.LabelControl();
            lblHideAppFree = new DevExpress.XtraEditors.LabelControl();
            lblShowToday = new DevExpress.XtraEditors.LabelControl();
            lblUpApp = new DevExpress.XtraEditors.LabelControl();
            chkShowToday = new DevExpress.XtraEditors.ToggleSwitch();
            chkShowAppointments = new DevExpress.XtraEditors.ToggleSwitch();
            lblHideWeekNumbers = new DevExpress.XtraEditors.LabelControl();
            appAccRestrCnt = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            spinAppDays = new DevExpress.XtraEditors.SpinEdit();
            lblDispApp = new DevExpress.XtraEditors.LabelControl();
            lblAppDays = new DevExpress.XtraEditors.LabelControl();
            spinDispApp = new DevExpress.XtraEditors.SpinEdit();
            appAccSrcCnt = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            label7 = new System.Windows.Forms.Label();
            appFolderSrc = new Zaltabex.OutlookTodoPane.Settings.OutlookFolderChooser();
            appAccCtrlTitle = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            appAccApp = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            appAccRestr = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            appAccSrc = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            taskPage = new DevExpress.XtraBars.Navigation.NavigationPage();
            accCtrlTask = new DevExpress.XtraBars.Navigation.AccordionControl();
            accordionContentContainer1 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            chkShowTasks = new DevExpress.XtraEditors.ToggleSwitch();
            chkTaskOverdueRed = new DevExpress.XtraEditors.ToggleSwitch();
            lblHighlightOverDue = new DevExpress.XtraEditors.LabelControl();
            lblShowDueDate = new DevExpress.XtraEditors.LabelControl();
            lblUseCatColor = new DevExpress.XtraEditors.LabelControl();
            lblShowTasks = new DevExpress.XtraEditors.LabelControl();
            chkTaskCategoryColor = new DevExpress.XtraEditors.ToggleSwitch();
            chkShowTaskDueDate = new DevExpress.XtraEditors.ToggleSwitch();
            accordionContentContainer2 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            lblDispTask = new DevExpress.XtraEditors.LabelControl();
            spinDispTask = new DevExpress.XtraEditors.SpinEdit();
            taskAccSrcCnt = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            label6 = new System.Windows.Forms.Label();
            taskFolderSrc = new Zaltabex.OutlookTodoPane.Settings.OutlookFolderChooser();
            accCtrlTaskTitle = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement3 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement4 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement5 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            miscPage = new DevExpress.XtraBars.Navigation.NavigationPage();
            accCtrlMisc = new DevExpress.XtraBars.Navigation.AccordionControl();
            accordionContentContainer4 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            lbl10Min = new System.Windows.Forms.Label();
            lbl0Min = new System.Windows.Forms.Label();
            lblRefreshInterval = new System.Windows.Forms.Label();
            trackBarRefeshTimer = new System.Windows.Forms.TrackBar();
            accordionContentContainer8 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            cmbDateFormat = new DevExpress.XtraEditors.ComboBoxEdit();
            label8 = new System.Windows.Forms.Label();
            cmbFirstDayOfWeek = new DevExpress.XtraEditors.ComboBoxEdit();
            label5 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            cmbWeekNrRule = new DevExpress.XtraEditors.ComboBoxEdit();
            cmbLanguage = new DevExpress.XtraEditors.ComboBoxEdit();
            accCtrlLogCnt = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            chkEnableTrace = new DevExpress.XtraEditors.CheckEdit();
            chkEnableLogfile = new DevExpress.XtraEditors.CheckEdit();
            lblLogfile = new System.Windows.Forms.Label();
            btnOpenLogFile = new DevExpress.XtraEditors.SimpleButton();
            accordionContentContainer9 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            label1 = new System.Windows.Forms.Label();
            label2 = new System.Windows.Forms.Label();
            lblDelayInSeconds = new System.Windows.Forms.Label();
            trackBarDelay = new System.Windows.Forms.TrackBar();
            accCtrlMiscTitle = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement11 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement2 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accCtrlLog = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement12 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            licPage = new DevExpress.XtraBars.Navigation.NavigationPage();
            accCtrlLic = new DevExpress.XtraBars.Navigation.AccordionControl();
            accordionContentContainer5 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            btnLicByNow = new DevExpress.XtraEditors.SimpleButton();
            txtLicenseHolder = new DevExpress.XtraEditors.TextEdit();
            btnActivateLicense = new DevExpress.XtraEditors.SimpleButton();
            lblTxLicEmail = new DevExpress.XtraEditors.LabelControl();
            lblTxLicensStatus = new DevExpress.XtraEditors.LabelControl();
            lblLicenseStatus = new DevExpress.XtraEditors.LabelControl();
            accordionControlElement6 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement7 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            aboutPage = new DevExpress.XtraBars.Navigation.NavigationPage();
            accCtrlAbout = new DevExpress.XtraBars.Navigation.AccordionControl();
            accordionContentContainer6 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            lblTxProdLastUpd = new DevExpress.XtraEditors.LabelControl();
            lblLastUpdateCheck = new DevExpress.XtraEditors.LabelControl();
            lblTxProdVersion = new DevExpress.XtraEditors.LabelControl();
            lblTxProdName = new DevExpress.XtraEditors.LabelControl();
            lblProductVersion = new DevExpress.XtraEditors.LabelControl();
            lblProdName = new DevExpress.XtraEditors.LabelControl();
            accordionContentContainer7 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            lblAboutPic = new DevExpress.XtraEditors.LabelControl();
            lblAboutName = new DevExpress.XtraEditors.LabelControl();
            lblAboutStreet = new DevExpress.XtraEditors.LabelControl();
            lblAboutCity = new DevExpress.XtraEditors.LabelControl();
            lblAboutCountry = new DevExpress.XtraEditors.LabelControl();
            lblAboutHomepage = new DevExpress.XtraEditors.HyperlinkLabelControl();
            btnAboutSendSupporteMail = new DevExpress.XtraEditors.SimpleButton();
            accordionControlElement8 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement9 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement10 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            debugPage = new DevExpress.XtraBars.Navigation.NavigationPage();
            accCtrlDebug = new DevExpress.XtraBars.Navigation.AccordionControl();
            accordionContentContainer10 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            lblDemoMeeting = new DevExpress.XtraEditors.LabelControl();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            cmbDemoMeetingCal = new DevExpress.XtraEditors.ComboBoxEdit();
            cmbDemoBusinessCal = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            cmbDemoPrivateCal = new DevExpress.XtraEditors.ComboBoxEdit();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            btnDemoDates = new DevExpress.XtraEditors.SimpleButton();
            accordionContentContainer11 = new DevExpress.XtraBars.Navigation.AccordionContentContainer();
            chkDebugAccExpandMode = new DevExpress.XtraEditors.CheckEdit();
            accordionControlElement13 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement14 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            accordionControlElement15 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            bottomPanel = new DevExpress.XtraEditors.PanelControl();
            btnOK = new DevExpress.XtraEditors.SimpleButton();
            btnCancel = new DevExpress.XtraEditors.SimpleButton();
            accordionControlElement1 = new DevExpress.XtraBars.Navigation.AccordionControlElement();
            btnTest = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(settingsMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(navFrame)).BeginInit();
            navFrame.SuspendLayout();
            appPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(appAccCtrl)).BeginInit();
            appAccCtrl.SuspendLayout();
            appAccAppCnt.SuspendLayout();
            appTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkHideWeekNumbers.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkHideAppFree.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkShowDateHeader.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkHighlightDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkFillCategoryColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkShowToday.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkShowAppointments.Properties)).BeginInit();
            appAccRestrCnt.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spinAppDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spinDispApp.Properties)).BeginInit();
            appAccSrcCnt.SuspendLayout();
            taskPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(accCtrlTask)).BeginInit();
            accCtrlTask.SuspendLayout();
            accordionContentContainer1.SuspendLayout();
            tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkShowTasks.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkTaskOverdueRed.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkTaskCategoryColor.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkShowTaskDueDate.Properties)).BeginInit();
            accordionContentContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spinDispTask.Properties)).BeginInit();
            taskAccSrcCnt.SuspendLayout();
            miscPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(accCtrlMisc)).BeginInit();
            accCtrlMisc.SuspendLayout();
            accordionContentContainer4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBarRefeshTimer)).BeginInit();
            accordionContentContainer8.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDateFormat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbFirstDayOfWeek.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbWeekNrRule.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbLanguage.Properties)).BeginInit();
            accCtrlLogCnt.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkEnableTrace.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableLogfile.Properties)).BeginInit();
            accordionContentContainer9.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBarDelay)).BeginInit();
            licPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(accCtrlLic)).BeginInit();
            accCtrlLic.SuspendLayout();
            accordionContentContainer5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(txtLicenseHolder.Properties)).BeginInit();
            aboutPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(accCtrlAbout)).BeginInit();
            accCtrlAbout.SuspendLayout();
            accordionContentContainer6.SuspendLayout();
            tableLayoutPanel4.SuspendLayout();
            accordionContentContainer7.SuspendLayout();
            flowLayoutPanel1.SuspendLayout();
            debugPage.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(accCtrlDebug)).BeginInit();
            accCtrlDebug.SuspendLayout();
            accordionContentContainer10.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDemoMeetingCal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDemoBusinessCal.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDemoPrivateCal.Properties)).BeginInit();
            accordionContentContainer11.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(chkDebugAccExpandMode.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(bottomPanel)).BeginInit();
            bottomPanel.SuspendLayout();
            SuspendLayout();
            // 
            // settingsMenu
            // 
            settingsMenu.AllowItemSelection = true;
            settingsMenu.AnimationType = DevExpress.XtraBars.Navigation.AnimationType.Office2016;
            resources.ApplyResources(settingsMenu, "settingsMenu");
            settingsMenu.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            settingsMenuMain});
            settingsMenu.ExpandGroupOnHeaderClick = false;
            settingsMenu.Name = "settingsMenu";
            settingsMenu.ScrollBarMode = DevExpress.XtraBars.Navigation.ScrollBarMode.Touch;
            settingsMenu.ShowGroupExpandButtons = false;
            settingsMenu.SelectedElementChanged += new DevExpress.XtraBars.Navigation.SelectedElementChangedEventHandler(settingsMenu_SelectedElementChanged);
            // 
            // settingsMenuMain
            // 
            settingsMenuMain.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            settingsMenuApp,
            settingsMenuTask,
            settingsMenuMisc,
            settingsMenuLic,
            settingsMenuAbout,
            settingsMenuDebug});
            settingsMenuMain.Expanded = true;
            settingsMenuMain.HeaderVisible = false;
            settingsMenuMain.Name = "settingsMenuMain";
            // 
            // settingsMenuApp
            // 
            settingsMenuApp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("settingsMenuApp.ImageOptions.Image")));
            settingsMenuApp.Name = "settingsMenuApp";
            settingsMenuApp.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            settingsMenuApp.Tag = "0";
            resources.ApplyResources(settingsMenuApp, "settingsMenuApp");
            // 
            // settingsMenuTask
            // 
            settingsMenuTask.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("settingsMenuTask.ImageOptions.Image")));
            settingsMenuTask.Name = "settingsMenuTask";
            settingsMenuTask.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            settingsMenuTask.Tag = "1";
            resources.ApplyResources(settingsMenuTask, "settingsMenuTask");
            // 
            // settingsMenuMisc
            // 
            settingsMenuMisc.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("settingsMenuMisc.ImageOptions.Image")));
            settingsMenuMisc.Name = "settingsMenuMisc";
            settingsMenuMisc.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            settingsMenuMisc.Tag = "2";
            resources.ApplyResources(settingsMenuMisc, "settingsMenuMisc");
            // 
            // settingsMenuLic
            // 
            settingsMenuLic.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("settingsMenuLic.ImageOptions.Image")));
            settingsMenuLic.Name = "settingsMenuLic";
            settingsMenuLic.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            settingsMenuLic.Tag = "3";
            resources.ApplyResources(settingsMenuLic, "settingsMenuLic");
            // 
            // settingsMenuAbout
            // 
            settingsMenuAbout.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("settingsMenuAbout.ImageOptions.Image")));
            settingsMenuAbout.Name = "settingsMenuAbout";
            settingsMenuAbout.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            settingsMenuAbout.Tag = "4";
            resources.ApplyResources(settingsMenuAbout, "settingsMenuAbout");
            // 
            // settingsMenuDebug
            // 
            settingsMenuDebug.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("settingsMenuDebug.ImageOptions.Image")));
            settingsMenuDebug.Name = "settingsMenuDebug";
            settingsMenuDebug.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            settingsMenuDebug.Tag = "5";
            resources.ApplyResources(settingsMenuDebug, "settingsMenuDebug");
            // 
            // lineLabel
            // 
            resources.ApplyResources(lineLabel, "lineLabel");
            lineLabel.LineLocation = DevExpress.XtraEditors.LineLocation.Center;
            lineLabel.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Vertical;
            lineLabel.LineVisible = true;
            lineLabel.Name = "lineLabel";
            // 
            // navFrame
            // 
            navFrame.Controls.Add(appPage);
            navFrame.Controls.Add(taskPage);
            navFrame.Controls.Add(miscPage);
            navFrame.Controls.Add(licPage);
            navFrame.Controls.Add(aboutPage);
            navFrame.Controls.Add(debugPage);
            resources.ApplyResources(navFrame, "navFrame");
            navFrame.Name = "navFrame";
            navFrame.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] {
            appPage,
            taskPage,
            miscPage,
            licPage,
            aboutPage,
            debugPage});
            navFrame.SelectedPage = appPage;
            navFrame.TransitionAnimationProperties.FrameCount = 100;
            navFrame.TransitionAnimationProperties.FrameInterval = 1000;
            navFrame.TransitionType = DevExpress.Utils.Animation.Transitions.Shape;
            // 
            // appPage
            // 
            resources.ApplyResources(appPage, "appPage");
            appPage.Controls.Add(appAccCtrl);
            appPage.Name = "appPage";
            // 
            // appAccCtrl
            // 
            appAccCtrl.Controls.Add(appAccAppCnt);
            appAccCtrl.Controls.Add(appAccRestrCnt);
            appAccCtrl.Controls.Add(appAccSrcCnt);
            resources.ApplyResources(appAccCtrl, "appAccCtrl");
            appAccCtrl.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            appAccCtrlTitle});
            appAccCtrl.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Single;
            appAccCtrl.ExpandGroupOnHeaderClick = false;
            appAccCtrl.Name = "appAccCtrl";
            appAccCtrl.ShowGroupExpandButtons = false;
            // 
            // appAccAppCnt
            // 
            appAccAppCnt.Appearance.BackColor = System.Drawing.SystemColors.Control;
            appAccAppCnt.Appearance.Options.UseBackColor = true;
            appAccAppCnt.Controls.Add(appTableLayout);
            appAccAppCnt.Name = "appAccAppCnt";
            resources.ApplyResources(appAccAppCnt, "appAccAppCnt");
            // 
            // appTableLayout
            // 
            resources.ApplyResources(appTableLayout, "appTableLayout");
            appTableLayout.Controls.Add(chkHideWeekNumbers, 0, 6);
            appTableLayout.Controls.Add(chkHideAppFree, 0, 5);
            appTableLayout.Controls.Add(chkShowDateHeader, 0, 2);
            appTableLayout.Controls.Add(chkHighlightDays, 0, 3);
            appTableLayout.Controls.Add(chkFillCategoryColor, 0, 4);
            appTableLayout.Controls.Add(lblShowDayInfo, 1, 2);
            appTableLayout.Controls.Add(lblHighlightDays, 1, 3);
            appTableLayout.Controls.Add(lblAppCatColor, 1, 4);
            appTableLayout.Controls.Add(lblHideAppFree, 1, 5);
            appTableLayout.Controls.Add(lblShowToday, 1, 1);
            appTableLayout.Controls.Add(lblUpApp, 1, 0);
            appTableLayout.Controls.Add(chkShowToday, 0, 1);
            appTableLayout.Controls.Add(chkShowAppointments, 0, 0);
            appTableLayout.Controls.Add(lblHideWeekNumbers, 1, 6);
            appTableLayout.Name = "appTableLayout";
            // 
            // chkHideWeekNumbers
            // 
            resources.ApplyResources(chkHideWeekNumbers, "chkHideWeekNumbers");
            chkHideWeekNumbers.Name = "chkHideWeekNumbers";
            chkHideWeekNumbers.Properties.OffText = resources.GetString("chkHideWeekNumbers.Properties.OffText");
            chkHideWeekNumbers.Properties.OnText = resources.GetString("chkHideWeekNumbers.Properties.OnText");
            // 
            // chkHideAppFree
            // 
            resources.ApplyResources(chkHideAppFree, "chkHideAppFree");
            chkHideAppFree.Name = "chkHideAppFree";
            chkHideAppFree.Properties.OffText = resources.GetString("chkHideAppFree.Properties.OffText");
            chkHideAppFree.Properties.OnText = resources.GetString("chkHideAppFree.Properties.OnText");
            // 
            // chkShowDateHeader
            // 
            resources.ApplyResources(chkShowDateHeader, "chkShowDateHeader");
            chkShowDateHeader.Name = "chkShowDateHeader";
            chkShowDateHeader.Properties.OffText = resources.GetString("chkShowDateHeader.Properties.OffText");
            chkShowDateHeader.Properties.OnText = resources.GetString("chkShowDateHeader.Properties.OnText");
            // 
            // chkHighlightDays
            // 
            resources.ApplyResources(chkHighlightDays, "chkHighlightDays");
            chkHighlightDays.Name = "chkHighlightDays";
            chkHighlightDays.Properties.OffText = resources.GetString("chkHighlightDays.Properties.OffText");
            chkHighlightDays.Properties.OnText = resources.GetString("chkHighlightDays.Properties.OnText");
            // 
            // chkFillCategoryColor
            // 
            resources.ApplyResources(chkFillCategoryColor, "chkFillCategoryColor");
            chkFillCategoryColor.Name = "chkFillCategoryColor";
            chkFillCategoryColor.Properties.OffText = resources.GetString("chkFillCategoryColor.Properties.OffText");
            chkFillCategoryColor.Properties.OnText = resources.GetString("chkFillCategoryColor.Properties.OnText");
            // 
            // lblShowDayInfo
            // 
            resources.ApplyResources(lblShowDayInfo, "lblShowDayInfo");
            lblShowDayInfo.Name = "lblShowDayInfo";
            // 
            // lblHighlightDays
            // 
            resources.ApplyResources(lblHighlightDays, "lblHighlightDays");
            lblHighlightDays.Name = "lblHighlightDays";
            // 
            // lblAppCatColor
            // 
            resources.ApplyResources(lblAppCatColor, "lblAppCatColor");
            lblAppCatColor.Name = "lblAppCatColor";
            // 
            // lblHideAppFree
            // 
            resources.ApplyResources(lblHideAppFree, "lblHideAppFree");
            lblHideAppFree.Name = "lblHideAppFree";
            // 
            // lblShowToday
            // 
            resources.ApplyResources(lblShowToday, "lblShowToday");
            lblShowToday.Name = "lblShowToday";
            // 
            // lblUpApp
            // 
            resources.ApplyResources(lblUpApp, "lblUpApp");
            lblUpApp.Name = "lblUpApp";
            // 
            // chkShowToday
            // 
            resources.ApplyResources(chkShowToday, "chkShowToday");
            chkShowToday.Name = "chkShowToday";
            chkShowToday.Properties.OffText = resources.GetString("chkShowToday.Properties.OffText");
            chkShowToday.Properties.OnText = resources.GetString("chkShowToday.Properties.OnText");
            // 
            // chkShowAppointments
            // 
            resources.ApplyResources(chkShowAppointments, "chkShowAppointments");
            chkShowAppointments.Name = "chkShowAppointments";
            chkShowAppointments.Properties.OffText = resources.GetString("chkShowAppointments.Properties.OffText");
            chkShowAppointments.Properties.OnText = resources.GetString("chkShowAppointments.Properties.OnText");
            // 
            // lblHideWeekNumbers
            // 
            resources.ApplyResources(lblHideWeekNumbers, "lblHideWeekNumbers");
            lblHideWeekNumbers.Name = "lblHideWeekNumbers";
            // 
            // appAccRestrCnt
            // 
            appAccRestrCnt.Appearance.BackColor = System.Drawing.SystemColors.Control;
            appAccRestrCnt.Appearance.Options.UseBackColor = true;
            appAccRestrCnt.Controls.Add(tableLayoutPanel1);
            appAccRestrCnt.Name = "appAccRestrCnt";
            resources.ApplyResources(appAccRestrCnt, "appAccRestrCnt");
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.Controls.Add(spinAppDays, 0, 1);
            tableLayoutPanel1.Controls.Add(lblDispApp, 1, 0);
            tableLayoutPanel1.Controls.Add(lblAppDays, 1, 1);
            tableLayoutPanel1.Controls.Add(spinDispApp, 0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // spinAppDays
            // 
            resources.ApplyResources(spinAppDays, "spinAppDays");
            spinAppDays.Name = "spinAppDays";
            spinAppDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinAppDays.Properties.Buttons"))))});
            spinAppDays.Properties.IsFloatValue = false;
            spinAppDays.Properties.Mask.EditMask = resources.GetString("spinAppDays.Properties.Mask.EditMask");
            // 
            // lblDispApp
            // 
            resources.ApplyResources(lblDispApp, "lblDispApp");
            lblDispApp.Name = "lblDispApp";
            // 
            // lblAppDays
            // 
            resources.ApplyResources(lblAppDays, "lblAppDays");
            lblAppDays.Name = "lblAppDays";
            // 
            // spinDispApp
            // 
            resources.ApplyResources(spinDispApp, "spinDispApp");
            spinDispApp.Name = "spinDispApp";
            spinDispApp.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinDispApp.Properties.Buttons"))))});
            spinDispApp.Properties.IsFloatValue = false;
            spinDispApp.Properties.Mask.EditMask = resources.GetString("spinDispApp.Properties.Mask.EditMask");
            // 
            // appAccSrcCnt
            // 
            appAccSrcCnt.Appearance.BackColor = System.Drawing.SystemColors.Control;
            appAccSrcCnt.Appearance.Options.UseBackColor = true;
            appAccSrcCnt.Controls.Add(label7);
            appAccSrcCnt.Controls.Add(appFolderSrc);
            resources.ApplyResources(appAccSrcCnt, "appAccSrcCnt");
            appAccSrcCnt.Name = "appAccSrcCnt";
            // 
            // label7
            // 
            resources.ApplyResources(label7, "label7");
            label7.Name = "label7";
            // 
            // appFolderSrc
            // 
            resources.ApplyResources(appFolderSrc, "appFolderSrc");
            appFolderSrc.FolderItemsType = Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem;
            appFolderSrc.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            appFolderSrc.Name = "appFolderSrc";
            // 
            // appAccCtrlTitle
            // 
            appAccCtrlTitle.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            appAccApp,
            appAccRestr,
            appAccSrc});
            appAccCtrlTitle.Expanded = true;
            appAccCtrlTitle.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("appAccCtrlTitle.ImageOptions.Image")));
            appAccCtrlTitle.Name = "appAccCtrlTitle";
            resources.ApplyResources(appAccCtrlTitle, "appAccCtrlTitle");
            // 
            // appAccApp
            // 
            appAccApp.ContentContainer = appAccAppCnt;
            appAccApp.Expanded = true;
            appAccApp.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("appAccApp.ImageOptions.Image")));
            appAccApp.Name = "appAccApp";
            appAccApp.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(appAccApp, "appAccApp");
            // 
            // appAccRestr
            // 
            appAccRestr.ContentContainer = appAccRestrCnt;
            appAccRestr.Expanded = true;
            appAccRestr.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("appAccRestr.ImageOptions.Image")));
            appAccRestr.Name = "appAccRestr";
            appAccRestr.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(appAccRestr, "appAccRestr");
            // 
            // appAccSrc
            // 
            appAccSrc.ContentContainer = appAccSrcCnt;
            appAccSrc.Expanded = true;
            appAccSrc.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("appAccSrc.ImageOptions.Image")));
            appAccSrc.Name = "appAccSrc";
            appAccSrc.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(appAccSrc, "appAccSrc");
            // 
            // taskPage
            // 
            resources.ApplyResources(taskPage, "taskPage");
            taskPage.Controls.Add(accCtrlTask);
            taskPage.Name = "taskPage";
            // 
            // accCtrlTask
            // 
            accCtrlTask.Controls.Add(accordionContentContainer1);
            accCtrlTask.Controls.Add(accordionContentContainer2);
            accCtrlTask.Controls.Add(taskAccSrcCnt);
            resources.ApplyResources(accCtrlTask, "accCtrlTask");
            accCtrlTask.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accCtrlTaskTitle});
            accCtrlTask.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Single;
            accCtrlTask.ExpandGroupOnHeaderClick = false;
            accCtrlTask.Name = "accCtrlTask";
            accCtrlTask.ShowGroupExpandButtons = false;
            // 
            // accordionContentContainer1
            // 
            accordionContentContainer1.Appearance.BackColor = System.Drawing.SystemColors.Control;
            accordionContentContainer1.Appearance.Options.UseBackColor = true;
            accordionContentContainer1.Controls.Add(tableLayoutPanel2);
            accordionContentContainer1.Name = "accordionContentContainer1";
            resources.ApplyResources(accordionContentContainer1, "accordionContentContainer1");
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(chkShowTasks, 0, 0);
            tableLayoutPanel2.Controls.Add(chkTaskOverdueRed, 0, 3);
            tableLayoutPanel2.Controls.Add(lblHighlightOverDue, 1, 3);
            tableLayoutPanel2.Controls.Add(lblShowDueDate, 1, 1);
            tableLayoutPanel2.Controls.Add(lblUseCatColor, 1, 2);
            tableLayoutPanel2.Controls.Add(lblShowTasks, 1, 0);
            tableLayoutPanel2.Controls.Add(chkTaskCategoryColor, 0, 2);
            tableLayoutPanel2.Controls.Add(chkShowTaskDueDate, 0, 1);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // chkShowTasks
            // 
            resources.ApplyResources(chkShowTasks, "chkShowTasks");
            chkShowTasks.Name = "chkShowTasks";
            chkShowTasks.Properties.OffText = resources.GetString("chkShowTasks.Properties.OffText");
            chkShowTasks.Properties.OnText = resources.GetString("chkShowTasks.Properties.OnText");
            // 
            // chkTaskOverdueRed
            // 
            resources.ApplyResources(chkTaskOverdueRed, "chkTaskOverdueRed");
            chkTaskOverdueRed.Name = "chkTaskOverdueRed";
            chkTaskOverdueRed.Properties.OffText = resources.GetString("chkTaskOverdueRed.Properties.OffText");
            chkTaskOverdueRed.Properties.OnText = resources.GetString("chkTaskOverdueRed.Properties.OnText");
            // 
            // lblHighlightOverDue
            // 
            resources.ApplyResources(lblHighlightOverDue, "lblHighlightOverDue");
            lblHighlightOverDue.Name = "lblHighlightOverDue";
            // 
            // lblShowDueDate
            // 
            resources.ApplyResources(lblShowDueDate, "lblShowDueDate");
            lblShowDueDate.Name = "lblShowDueDate";
            // 
            // lblUseCatColor
            // 
            resources.ApplyResources(lblUseCatColor, "lblUseCatColor");
            lblUseCatColor.Name = "lblUseCatColor";
            // 
            // lblShowTasks
            // 
            resources.ApplyResources(lblShowTasks, "lblShowTasks");
            lblShowTasks.Name = "lblShowTasks";
            // 
            // chkTaskCategoryColor
            // 
            resources.ApplyResources(chkTaskCategoryColor, "chkTaskCategoryColor");
            chkTaskCategoryColor.Name = "chkTaskCategoryColor";
            chkTaskCategoryColor.Properties.OffText = resources.GetString("chkTaskCategoryColor.Properties.OffText");
            chkTaskCategoryColor.Properties.OnText = resources.GetString("chkTaskCategoryColor.Properties.OnText");
            // 
            // chkShowTaskDueDate
            // 
            resources.ApplyResources(chkShowTaskDueDate, "chkShowTaskDueDate");
            chkShowTaskDueDate.Name = "chkShowTaskDueDate";
            chkShowTaskDueDate.Properties.OffText = resources.GetString("chkShowTaskDueDate.Properties.OffText");
            chkShowTaskDueDate.Properties.OnText = resources.GetString("chkShowTaskDueDate.Properties.OnText");
            // 
            // accordionContentContainer2
            // 
            accordionContentContainer2.Appearance.BackColor = System.Drawing.SystemColors.Control;
            accordionContentContainer2.Appearance.Options.UseBackColor = true;
            accordionContentContainer2.Controls.Add(lblDispTask);
            accordionContentContainer2.Controls.Add(spinDispTask);
            accordionContentContainer2.Name = "accordionContentContainer2";
            resources.ApplyResources(accordionContentContainer2, "accordionContentContainer2");
            // 
            // lblDispTask
            // 
            lblDispTask.Appearance.Options.UseTextOptions = true;
            lblDispTask.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            resources.ApplyResources(lblDispTask, "lblDispTask");
            lblDispTask.Name = "lblDispTask";
            // 
            // spinDispTask
            // 
            resources.ApplyResources(spinDispTask, "spinDispTask");
            spinDispTask.Name = "spinDispTask";
            spinDispTask.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("spinDispTask.Properties.Buttons"))))});
            spinDispTask.Properties.IsFloatValue = false;
            spinDispTask.Properties.Mask.EditMask = resources.GetString("spinDispTask.Properties.Mask.EditMask");
            // 
            // taskAccSrcCnt
            // 
            taskAccSrcCnt.Appearance.BackColor = System.Drawing.SystemColors.Control;
            taskAccSrcCnt.Appearance.Options.UseBackColor = true;
            taskAccSrcCnt.Controls.Add(label6);
            taskAccSrcCnt.Controls.Add(taskFolderSrc);
            resources.ApplyResources(taskAccSrcCnt, "taskAccSrcCnt");
            taskAccSrcCnt.Name = "taskAccSrcCnt";
            // 
            // label6
            // 
            resources.ApplyResources(label6, "label6");
            label6.Name = "label6";
            // 
            // taskFolderSrc
            // 
            resources.ApplyResources(taskFolderSrc, "taskFolderSrc");
            taskFolderSrc.FolderItemsType = Microsoft.Office.Interop.Outlook.OlItemType.olTaskItem;
            taskFolderSrc.ForeColor = System.Drawing.Color.FromArgb(59, 59, 59);
            taskFolderSrc.Name = "taskFolderSrc";
            // 
            // accCtrlTaskTitle
            // 
            accCtrlTaskTitle.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accordionControlElement3,
            accordionControlElement4,
            accordionControlElement5});
            accCtrlTaskTitle.Expanded = true;
            accCtrlTaskTitle.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accCtrlTaskTitle.ImageOptions.Image")));
            accCtrlTaskTitle.Name = "accCtrlTaskTitle";
            resources.ApplyResources(accCtrlTaskTitle, "accCtrlTaskTitle");
            // 
            // accordionControlElement3
            // 
            accordionControlElement3.ContentContainer = accordionContentContainer1;
            accordionControlElement3.Expanded = true;
            accordionControlElement3.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement3.ImageOptions.Image")));
            accordionControlElement3.Name = "accordionControlElement3";
            accordionControlElement3.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement3, "accordionControlElement3");
            // 
            // accordionControlElement4
            // 
            accordionControlElement4.ContentContainer = accordionContentContainer2;
            accordionControlElement4.Expanded = true;
            accordionControlElement4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement4.ImageOptions.Image")));
            accordionControlElement4.Name = "accordionControlElement4";
            accordionControlElement4.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement4, "accordionControlElement4");
            // 
            // accordionControlElement5
            // 
            accordionControlElement5.ContentContainer = taskAccSrcCnt;
            accordionControlElement5.Expanded = true;
            accordionControlElement5.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement5.ImageOptions.Image")));
            accordionControlElement5.Name = "accordionControlElement5";
            accordionControlElement5.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement5, "accordionControlElement5");
            // 
            // miscPage
            // 
            resources.ApplyResources(miscPage, "miscPage");
            miscPage.Controls.Add(accCtrlMisc);
            miscPage.Name = "miscPage";
            // 
            // accCtrlMisc
            // 
            accCtrlMisc.Controls.Add(accordionContentContainer4);
            accCtrlMisc.Controls.Add(accordionContentContainer8);
            accCtrlMisc.Controls.Add(accCtrlLogCnt);
            accCtrlMisc.Controls.Add(accordionContentContainer9);
            resources.ApplyResources(accCtrlMisc, "accCtrlMisc");
            accCtrlMisc.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accCtrlMiscTitle});
            accCtrlMisc.ExpandGroupOnHeaderClick = false;
            accCtrlMisc.Name = "accCtrlMisc";
            accCtrlMisc.ShowGroupExpandButtons = false;
            // 
            // accordionContentContainer4
            // 
            accordionContentContainer4.Appearance.BackColor = System.Drawing.SystemColors.Control;
            accordionContentContainer4.Appearance.Options.UseBackColor = true;
            accordionContentContainer4.Controls.Add(lbl10Min);
            accordionContentContainer4.Controls.Add(lbl0Min);
            accordionContentContainer4.Controls.Add(lblRefreshInterval);
            accordionContentContainer4.Controls.Add(trackBarRefeshTimer);
            accordionContentContainer4.Name = "accordionContentContainer4";
            resources.ApplyResources(accordionContentContainer4, "accordionContentContainer4");
            // 
            // lbl10Min
            // 
            resources.ApplyResources(lbl10Min, "lbl10Min");
            lbl10Min.Name = "lbl10Min";
            // 
            // lbl0Min
            // 
            resources.ApplyResources(lbl0Min, "lbl0Min");
            lbl0Min.Name = "lbl0Min";
            // 
            // lblRefreshInterval
            // 
            resources.ApplyResources(lblRefreshInterval, "lblRefreshInterval");
            lblRefreshInterval.Name = "lblRefreshInterval";
            // 
            // trackBarRefeshTimer
            // 
            resources.ApplyResources(trackBarRefeshTimer, "trackBarRefeshTimer");
            trackBarRefeshTimer.Name = "trackBarRefeshTimer";
            trackBarRefeshTimer.TickStyle = System.Windows.Forms.TickStyle.Both;
            trackBarRefeshTimer.Scroll += new System.EventHandler(trackBarRefeshTimer_Scroll);
            // 
            // accordionContentContainer8
            // 
            accordionContentContainer8.Controls.Add(cmbDateFormat);
            accordionContentContainer8.Controls.Add(label8);
            accordionContentContainer8.Controls.Add(cmbFirstDayOfWeek);
            accordionContentContainer8.Controls.Add(label5);
            accordionContentContainer8.Controls.Add(label4);
            accordionContentContainer8.Controls.Add(label3);
            accordionContentContainer8.Controls.Add(cmbWeekNrRule);
            accordionContentContainer8.Controls.Add(cmbLanguage);
            accordionContentContainer8.Name = "accordionContentContainer8";
            resources.ApplyResources(accordionContentContainer8, "accordionContentContainer8");
            // 
            // cmbDateFormat
            // 
            resources.ApplyResources(cmbDateFormat, "cmbDateFormat");
            cmbDateFormat.Name = "cmbDateFormat";
            cmbDateFormat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDateFormat.Properties.Buttons"))))});
            cmbDateFormat.Properties.Items.AddRange(new object[] {
            resources.GetString("cmbDateFormat.Properties.Items"),
            resources.GetString("cmbDateFormat.Properties.Items1"),
            resources.GetString("cmbDateFormat.Properties.Items2")});
            // 
            // label8
            // 
            resources.ApplyResources(label8, "label8");
            label8.Name = "label8";
            // 
            // cmbFirstDayOfWeek
            // 
            resources.ApplyResources(cmbFirstDayOfWeek, "cmbFirstDayOfWeek");
            cmbFirstDayOfWeek.Name = "cmbFirstDayOfWeek";
            cmbFirstDayOfWeek.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbFirstDayOfWeek.Properties.Buttons"))))});
            // 
            // label5
            // 
            resources.ApplyResources(label5, "label5");
            label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(label4, "label4");
            label4.Name = "label4";
            // 
            // label3
            // 
            resources.ApplyResources(label3, "label3");
            label3.Name = "label3";
            // 
            // cmbWeekNrRule
            // 
            resources.ApplyResources(cmbWeekNrRule, "cmbWeekNrRule");
            cmbWeekNrRule.Name = "cmbWeekNrRule";
            cmbWeekNrRule.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbWeekNrRule.Properties.Buttons"))))});
            // 
            // cmbLanguage
            // 
            resources.ApplyResources(cmbLanguage, "cmbLanguage");
            cmbLanguage.Name = "cmbLanguage";
            cmbLanguage.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbLanguage.Properties.Buttons"))))});
            cmbLanguage.Properties.Items.AddRange(new object[] {
            resources.GetString("cmbLanguage.Properties.Items"),
            resources.GetString("cmbLanguage.Properties.Items1"),
            resources.GetString("cmbLanguage.Properties.Items2")});
            // 
            // accCtrlLogCnt
            // 
            accCtrlLogCnt.Appearance.BackColor = System.Drawing.SystemColors.Control;
            accCtrlLogCnt.Appearance.Options.UseBackColor = true;
            accCtrlLogCnt.Controls.Add(chkEnableTrace);
            accCtrlLogCnt.Controls.Add(chkEnableLogfile);
            accCtrlLogCnt.Controls.Add(lblLogfile);
            accCtrlLogCnt.Controls.Add(btnOpenLogFile);
            accCtrlLogCnt.Name = "accCtrlLogCnt";
            resources.ApplyResources(accCtrlLogCnt, "accCtrlLogCnt");
            // 
            // chkEnableTrace
            // 
            resources.ApplyResources(chkEnableTrace, "chkEnableTrace");
            chkEnableTrace.Name = "chkEnableTrace";
            chkEnableTrace.Properties.Caption = resources.GetString("chkEnableTrace.Properties.Caption");
            // 
            // chkEnableLogfile
            // 
            resources.ApplyResources(chkEnableLogfile, "chkEnableLogfile");
            chkEnableLogfile.Name = "chkEnableLogfile";
            chkEnableLogfile.Properties.Caption = resources.GetString("chkEnableLogfile.Properties.Caption");
            // 
            // lblLogfile
            // 
            resources.ApplyResources(lblLogfile, "lblLogfile");
            lblLogfile.AutoEllipsis = true;
            lblLogfile.Name = "lblLogfile";
            // 
            // btnOpenLogFile
            // 
            resources.ApplyResources(btnOpenLogFile, "btnOpenLogFile");
            btnOpenLogFile.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnOpenLogFile.ImageOptions.Image")));
            btnOpenLogFile.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnOpenLogFile.Name = "btnOpenLogFile";
            btnOpenLogFile.Click += new System.EventHandler(btnOpenLogFile_Click);
            // 
            // accordionContentContainer9
            // 
            accordionContentContainer9.Controls.Add(label1);
            accordionContentContainer9.Controls.Add(label2);
            accordionContentContainer9.Controls.Add(lblDelayInSeconds);
            accordionContentContainer9.Controls.Add(trackBarDelay);
            accordionContentContainer9.Name = "accordionContentContainer9";
            resources.ApplyResources(accordionContentContainer9, "accordionContentContainer9");
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(label2, "label2");
            label2.Name = "label2";
            // 
            // lblDelayInSeconds
            // 
            resources.ApplyResources(lblDelayInSeconds, "lblDelayInSeconds");
            lblDelayInSeconds.Name = "lblDelayInSeconds";
            // 
            // trackBarDelay
            // 
            resources.ApplyResources(trackBarDelay, "trackBarDelay");
            trackBarDelay.Minimum = 1;
            trackBarDelay.Name = "trackBarDelay";
            trackBarDelay.TickStyle = System.Windows.Forms.TickStyle.Both;
            trackBarDelay.Value = 1;
            trackBarDelay.Scroll += new System.EventHandler(trackBarDelay_Scroll);
            // 
            // accCtrlMiscTitle
            // 
            accCtrlMiscTitle.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accordionControlElement11,
            accordionControlElement2,
            accCtrlLog,
            accordionControlElement12});
            accCtrlMiscTitle.Expanded = true;
            accCtrlMiscTitle.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accCtrlMiscTitle.ImageOptions.Image")));
            accCtrlMiscTitle.Name = "accCtrlMiscTitle";
            resources.ApplyResources(accCtrlMiscTitle, "accCtrlMiscTitle");
            // 
            // accordionControlElement11
            // 
            accordionControlElement11.ContentContainer = accordionContentContainer8;
            accordionControlElement11.Expanded = true;
            accordionControlElement11.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement11.ImageOptions.Image")));
            accordionControlElement11.Name = "accordionControlElement11";
            accordionControlElement11.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement11, "accordionControlElement11");
            // 
            // accordionControlElement2
            // 
            accordionControlElement2.ContentContainer = accordionContentContainer4;
            accordionControlElement2.Expanded = true;
            accordionControlElement2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement2.ImageOptions.Image")));
            accordionControlElement2.Name = "accordionControlElement2";
            accordionControlElement2.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement2, "accordionControlElement2");
            // 
            // accCtrlLog
            // 
            accCtrlLog.ContentContainer = accCtrlLogCnt;
            accCtrlLog.Expanded = true;
            accCtrlLog.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accCtrlLog.ImageOptions.Image")));
            accCtrlLog.Name = "accCtrlLog";
            accCtrlLog.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accCtrlLog, "accCtrlLog");
            // 
            // accordionControlElement12
            // 
            accordionControlElement12.ContentContainer = accordionContentContainer9;
            accordionControlElement12.Expanded = true;
            accordionControlElement12.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement12.ImageOptions.Image")));
            accordionControlElement12.Name = "accordionControlElement12";
            accordionControlElement12.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement12, "accordionControlElement12");
            // 
            // licPage
            // 
            resources.ApplyResources(licPage, "licPage");
            licPage.Controls.Add(accCtrlLic);
            licPage.Name = "licPage";
            // 
            // accCtrlLic
            // 
            accCtrlLic.Controls.Add(accordionContentContainer5);
            resources.ApplyResources(accCtrlLic, "accCtrlLic");
            accCtrlLic.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accordionControlElement6});
            accCtrlLic.ExpandGroupOnHeaderClick = false;
            accCtrlLic.Name = "accCtrlLic";
            accCtrlLic.ShowGroupExpandButtons = false;
            // 
            // accordionContentContainer5
            // 
            accordionContentContainer5.Appearance.BackColor = System.Drawing.SystemColors.Control;
            accordionContentContainer5.Appearance.Options.UseBackColor = true;
            accordionContentContainer5.Controls.Add(btnLicByNow);
            accordionContentContainer5.Controls.Add(txtLicenseHolder);
            accordionContentContainer5.Controls.Add(btnActivateLicense);
            accordionContentContainer5.Controls.Add(lblTxLicEmail);
            accordionContentContainer5.Controls.Add(lblTxLicensStatus);
            accordionContentContainer5.Controls.Add(lblLicenseStatus);
            accordionContentContainer5.Name = "accordionContentContainer5";
            resources.ApplyResources(accordionContentContainer5, "accordionContentContainer5");
            // 
            // btnLicByNow
            // 
            resources.ApplyResources(btnLicByNow, "btnLicByNow");
            btnLicByNow.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnLicByNow.ImageOptions.Image")));
            btnLicByNow.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnLicByNow.Name = "btnLicByNow";
            btnLicByNow.Click += new System.EventHandler(btnLicByNow_Click);
            // 
            // txtLicenseHolder
            // 
            resources.ApplyResources(txtLicenseHolder, "txtLicenseHolder");
            txtLicenseHolder.Name = "txtLicenseHolder";
            txtLicenseHolder.Properties.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            txtLicenseHolder.Properties.NullValuePrompt = resources.GetString("txtLicenseHolder.Properties.NullValuePrompt");
            txtLicenseHolder.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(txtLicenseHolder_EditValueChanging);
            // 
            // btnActivateLicense
            // 
            resources.ApplyResources(btnActivateLicense, "btnActivateLicense");
            btnActivateLicense.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnActivateLicense.ImageOptions.Image")));
            btnActivateLicense.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnActivateLicense.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnActivateLicense.Name = "btnActivateLicense";
            btnActivateLicense.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            btnActivateLicense.Click += new System.EventHandler(btnActivateLicense_Click);
            // 
            // lblTxLicEmail
            // 
            resources.ApplyResources(lblTxLicEmail, "lblTxLicEmail");
            lblTxLicEmail.Name = "lblTxLicEmail";
            // 
            // lblTxLicensStatus
            // 
            resources.ApplyResources(lblTxLicensStatus, "lblTxLicensStatus");
            lblTxLicensStatus.Name = "lblTxLicensStatus";
            // 
            // lblLicenseStatus
            // 
            resources.ApplyResources(lblLicenseStatus, "lblLicenseStatus");
            lblLicenseStatus.Name = "lblLicenseStatus";
            // 
            // accordionControlElement6
            // 
            accordionControlElement6.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accordionControlElement7});
            accordionControlElement6.Expanded = true;
            accordionControlElement6.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement6.ImageOptions.Image")));
            accordionControlElement6.Name = "accordionControlElement6";
            resources.ApplyResources(accordionControlElement6, "accordionControlElement6");
            // 
            // accordionControlElement7
            // 
            accordionControlElement7.ContentContainer = accordionContentContainer5;
            accordionControlElement7.Expanded = true;
            accordionControlElement7.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement7.ImageOptions.Image")));
            accordionControlElement7.Name = "accordionControlElement7";
            accordionControlElement7.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement7, "accordionControlElement7");
            // 
            // aboutPage
            // 
            resources.ApplyResources(aboutPage, "aboutPage");
            aboutPage.Controls.Add(accCtrlAbout);
            aboutPage.Name = "aboutPage";
            // 
            // accCtrlAbout
            // 
            accCtrlAbout.Controls.Add(accordionContentContainer6);
            accCtrlAbout.Controls.Add(accordionContentContainer7);
            resources.ApplyResources(accCtrlAbout, "accCtrlAbout");
            accCtrlAbout.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accordionControlElement8});
            accCtrlAbout.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Multiple;
            accCtrlAbout.ExpandGroupOnHeaderClick = false;
            accCtrlAbout.Name = "accCtrlAbout";
            accCtrlAbout.ShowGroupExpandButtons = false;
            // 
            // accordionContentContainer6
            // 
            accordionContentContainer6.Appearance.BackColor = System.Drawing.SystemColors.Control;
            accordionContentContainer6.Appearance.Options.UseBackColor = true;
            accordionContentContainer6.Controls.Add(tableLayoutPanel4);
            accordionContentContainer6.Name = "accordionContentContainer6";
            resources.ApplyResources(accordionContentContainer6, "accordionContentContainer6");
            // 
            // tableLayoutPanel4
            // 
            resources.ApplyResources(tableLayoutPanel4, "tableLayoutPanel4");
            tableLayoutPanel4.Controls.Add(lblTxProdLastUpd, 0, 2);
            tableLayoutPanel4.Controls.Add(lblLastUpdateCheck, 1, 2);
            tableLayoutPanel4.Controls.Add(lblTxProdVersion, 0, 1);
            tableLayoutPanel4.Controls.Add(lblTxProdName, 0, 0);
            tableLayoutPanel4.Controls.Add(lblProductVersion, 1, 1);
            tableLayoutPanel4.Controls.Add(lblProdName, 1, 0);
            tableLayoutPanel4.Name = "tableLayoutPanel4";
            // 
            // lblTxProdLastUpd
            // 
            resources.ApplyResources(lblTxProdLastUpd, "lblTxProdLastUpd");
            lblTxProdLastUpd.Name = "lblTxProdLastUpd";
            // 
            // lblLastUpdateCheck
            // 
            resources.ApplyResources(lblLastUpdateCheck, "lblLastUpdateCheck");
            lblLastUpdateCheck.Name = "lblLastUpdateCheck";
            // 
            // lblTxProdVersion
            // 
            resources.ApplyResources(lblTxProdVersion, "lblTxProdVersion");
            lblTxProdVersion.Name = "lblTxProdVersion";
            // 
            // lblTxProdName
            // 
            resources.ApplyResources(lblTxProdName, "lblTxProdName");
            lblTxProdName.Name = "lblTxProdName";
            // 
            // lblProductVersion
            // 
            resources.ApplyResources(lblProductVersion, "lblProductVersion");
            lblProductVersion.Name = "lblProductVersion";
            // 
            // lblProdName
            // 
            resources.ApplyResources(lblProdName, "lblProdName");
            lblProdName.Name = "lblProdName";
            // 
            // accordionContentContainer7
            // 
            accordionContentContainer7.Appearance.BackColor = System.Drawing.SystemColors.Control;
            accordionContentContainer7.Appearance.Options.UseBackColor = true;
            accordionContentContainer7.Controls.Add(flowLayoutPanel1);
            accordionContentContainer7.Name = "accordionContentContainer7";
            resources.ApplyResources(accordionContentContainer7, "accordionContentContainer7");
            // 
            // flowLayoutPanel1
            // 
            flowLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            flowLayoutPanel1.Controls.Add(lblAboutPic);
            flowLayoutPanel1.Controls.Add(lblAboutName);
            flowLayoutPanel1.Controls.Add(lblAboutStreet);
            flowLayoutPanel1.Controls.Add(lblAboutCity);
            flowLayoutPanel1.Controls.Add(lblAboutCountry);
            flowLayoutPanel1.Controls.Add(lblAboutHomepage);
            flowLayoutPanel1.Controls.Add(btnAboutSendSupporteMail);
            resources.ApplyResources(flowLayoutPanel1, "flowLayoutPanel1");
            flowLayoutPanel1.Name = "flowLayoutPanel1";
            // 
            // lblAboutPic
            // 
            lblAboutPic.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.False;
            flowLayoutPanel1.SetFlowBreak(lblAboutPic, true);
            lblAboutPic.ImageOptions.Image = Zaltabex.OutlookTodoPane.Properties.Resources.Logo_170px;
            resources.ApplyResources(lblAboutPic, "lblAboutPic");
            lblAboutPic.Name = "lblAboutPic";
            // 
            // lblAboutName
            // 
            lblAboutName.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblAboutName.Appearance.Font")));
            lblAboutName.Appearance.Options.UseFont = true;
            flowLayoutPanel1.SetFlowBreak(lblAboutName, true);
            resources.ApplyResources(lblAboutName, "lblAboutName");
            lblAboutName.Name = "lblAboutName";
            // 
            // lblAboutStreet
            // 
            flowLayoutPanel1.SetFlowBreak(lblAboutStreet, true);
            resources.ApplyResources(lblAboutStreet, "lblAboutStreet");
            lblAboutStreet.Name = "lblAboutStreet";
            // 
            // lblAboutCity
            // 
            flowLayoutPanel1.SetFlowBreak(lblAboutCity, true);
            resources.ApplyResources(lblAboutCity, "lblAboutCity");
            lblAboutCity.Name = "lblAboutCity";
            // 
            // lblAboutCountry
            // 
            flowLayoutPanel1.SetFlowBreak(lblAboutCountry, true);
            resources.ApplyResources(lblAboutCountry, "lblAboutCountry");
            lblAboutCountry.Name = "lblAboutCountry";
            // 
            // lblAboutHomepage
            // 
            lblAboutHomepage.Cursor = System.Windows.Forms.Cursors.Hand;
            flowLayoutPanel1.SetFlowBreak(lblAboutHomepage, true);
            resources.ApplyResources(lblAboutHomepage, "lblAboutHomepage");
            lblAboutHomepage.Name = "lblAboutHomepage";
            lblAboutHomepage.Click += new System.EventHandler(lblAboutHomepage_Click);
            // 
            // btnAboutSendSupporteMail
            // 
            resources.ApplyResources(btnAboutSendSupporteMail, "btnAboutSendSupporteMail");
            btnAboutSendSupporteMail.DialogResult = System.Windows.Forms.DialogResult.Abort;
            btnAboutSendSupporteMail.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("btnAboutSendSupporteMail.ImageOptions.Image")));
            btnAboutSendSupporteMail.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnAboutSendSupporteMail.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnAboutSendSupporteMail.Name = "btnAboutSendSupporteMail";
            // 
            // accordionControlElement8
            // 
            accordionControlElement8.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accordionControlElement9,
            accordionControlElement10});
            accordionControlElement8.Expanded = true;
            accordionControlElement8.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement8.ImageOptions.Image")));
            accordionControlElement8.Name = "accordionControlElement8";
            resources.ApplyResources(accordionControlElement8, "accordionControlElement8");
            // 
            // accordionControlElement9
            // 
            accordionControlElement9.ContentContainer = accordionContentContainer6;
            accordionControlElement9.Expanded = true;
            accordionControlElement9.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement9.ImageOptions.Image")));
            accordionControlElement9.Name = "accordionControlElement9";
            accordionControlElement9.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement9, "accordionControlElement9");
            // 
            // accordionControlElement10
            // 
            accordionControlElement10.ContentContainer = accordionContentContainer7;
            accordionControlElement10.Expanded = true;
            accordionControlElement10.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement10.ImageOptions.Image")));
            accordionControlElement10.Name = "accordionControlElement10";
            accordionControlElement10.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement10, "accordionControlElement10");
            // 
            // debugPage
            // 
            resources.ApplyResources(debugPage, "debugPage");
            debugPage.Controls.Add(accCtrlDebug);
            debugPage.Name = "debugPage";
            // 
            // accCtrlDebug
            // 
            accCtrlDebug.Controls.Add(accordionContentContainer10);
            accCtrlDebug.Controls.Add(accordionContentContainer11);
            resources.ApplyResources(accCtrlDebug, "accCtrlDebug");
            accCtrlDebug.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accordionControlElement13});
            accCtrlDebug.ExpandElementMode = DevExpress.XtraBars.Navigation.ExpandElementMode.Multiple;
            accCtrlDebug.ExpandGroupOnHeaderClick = false;
            accCtrlDebug.Name = "accCtrlDebug";
            accCtrlDebug.ShowGroupExpandButtons = false;
            // 
            // accordionContentContainer10
            // 
            accordionContentContainer10.Controls.Add(lblDemoMeeting);
            accordionContentContainer10.Controls.Add(labelControl4);
            accordionContentContainer10.Controls.Add(cmbDemoMeetingCal);
            accordionContentContainer10.Controls.Add(cmbDemoBusinessCal);
            accordionContentContainer10.Controls.Add(labelControl3);
            accordionContentContainer10.Controls.Add(cmbDemoPrivateCal);
            accordionContentContainer10.Controls.Add(labelControl2);
            accordionContentContainer10.Controls.Add(btnDemoDates);
            accordionContentContainer10.Name = "accordionContentContainer10";
            resources.ApplyResources(accordionContentContainer10, "accordionContentContainer10");
            // 
            // lblDemoMeeting
            // 
            resources.ApplyResources(lblDemoMeeting, "lblDemoMeeting");
            lblDemoMeeting.Name = "lblDemoMeeting";
            // 
            // labelControl4
            // 
            resources.ApplyResources(labelControl4, "labelControl4");
            labelControl4.Name = "labelControl4";
            // 
            // cmbDemoMeetingCal
            // 
            resources.ApplyResources(cmbDemoMeetingCal, "cmbDemoMeetingCal");
            cmbDemoMeetingCal.Name = "cmbDemoMeetingCal";
            cmbDemoMeetingCal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDemoMeetingCal.Properties.Buttons"))))});
            // 
            // cmbDemoBusinessCal
            // 
            resources.ApplyResources(cmbDemoBusinessCal, "cmbDemoBusinessCal");
            cmbDemoBusinessCal.Name = "cmbDemoBusinessCal";
            cmbDemoBusinessCal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDemoBusinessCal.Properties.Buttons"))))});
            // 
            // labelControl3
            // 
            resources.ApplyResources(labelControl3, "labelControl3");
            labelControl3.Name = "labelControl3";
            // 
            // cmbDemoPrivateCal
            // 
            resources.ApplyResources(cmbDemoPrivateCal, "cmbDemoPrivateCal");
            cmbDemoPrivateCal.Name = "cmbDemoPrivateCal";
            cmbDemoPrivateCal.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("cmbDemoPrivateCal.Properties.Buttons"))))});
            // 
            // labelControl2
            // 
            labelControl2.Appearance.ForeColor = System.Drawing.Color.Red;
            labelControl2.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(labelControl2, "labelControl2");
            labelControl2.Name = "labelControl2";
            // 
            // btnDemoDates
            // 
            resources.ApplyResources(btnDemoDates, "btnDemoDates");
            btnDemoDates.Name = "btnDemoDates";
            btnDemoDates.Click += new System.EventHandler(btnDemoDates_Click);
            // 
            // accordionContentContainer11
            // 
            accordionContentContainer11.Controls.Add(btnTest);
            accordionContentContainer11.Controls.Add(chkDebugAccExpandMode);
            accordionContentContainer11.Name = "accordionContentContainer11";
            resources.ApplyResources(accordionContentContainer11, "accordionContentContainer11");
            // 
            // chkDebugAccExpandMode
            // 
            resources.ApplyResources(chkDebugAccExpandMode, "chkDebugAccExpandMode");
            chkDebugAccExpandMode.Name = "chkDebugAccExpandMode";
            chkDebugAccExpandMode.Properties.Caption = resources.GetString("chkDebugAccExpandMode.Properties.Caption");
            chkDebugAccExpandMode.CheckedChanged += new System.EventHandler(chkDebugAccExpandMode_CheckedChanged);
            // 
            // accordionControlElement13
            // 
            accordionControlElement13.Elements.AddRange(new DevExpress.XtraBars.Navigation.AccordionControlElement[] {
            accordionControlElement14,
            accordionControlElement15});
            accordionControlElement13.Expanded = true;
            accordionControlElement13.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement13.ImageOptions.Image")));
            accordionControlElement13.Name = "accordionControlElement13";
            resources.ApplyResources(accordionControlElement13, "accordionControlElement13");
            // 
            // accordionControlElement14
            // 
            accordionControlElement14.ContentContainer = accordionContentContainer10;
            accordionControlElement14.Expanded = true;
            accordionControlElement14.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement14.ImageOptions.Image")));
            accordionControlElement14.Name = "accordionControlElement14";
            accordionControlElement14.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement14, "accordionControlElement14");
            // 
            // accordionControlElement15
            // 
            accordionControlElement15.ContentContainer = accordionContentContainer11;
            accordionControlElement15.Expanded = true;
            accordionControlElement15.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("accordionControlElement15.ImageOptions.Image")));
            accordionControlElement15.Name = "accordionControlElement15";
            accordionControlElement15.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement15, "accordionControlElement15");
            // 
            // bottomPanel
            // 
            resources.ApplyResources(bottomPanel, "bottomPanel");
            bottomPanel.Controls.Add(btnOK);
            bottomPanel.Controls.Add(btnCancel);
            bottomPanel.Name = "bottomPanel";
            // 
            // btnOK
            // 
            resources.ApplyResources(btnOK, "btnOK");
            btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            btnOK.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnOK.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnOK.Name = "btnOK";
            btnOK.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            btnOK.Click += new System.EventHandler(btnOK_Click);
            // 
            // btnCancel
            // 
            resources.ApplyResources(btnCancel, "btnCancel");
            btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            btnCancel.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            btnCancel.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            btnCancel.Name = "btnCancel";
            btnCancel.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            // 
            // accordionControlElement1
            // 
            accordionControlElement1.Expanded = true;
            accordionControlElement1.Name = "accordionControlElement1";
            accordionControlElement1.Style = DevExpress.XtraBars.Navigation.ElementStyle.Item;
            resources.ApplyResources(accordionControlElement1, "accordionControlElement1");
            // 
            // btnTest
            // 
            resources.ApplyResources(btnTest, "btnTest");
            btnTest.Name = "btnTest";
            btnTest.Click += new System.EventHandler(btnTest_Click);
            // 
            // SettingsDialog
            // 
            AcceptButton = btnOK;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            CancelButton = btnCancel;
            Controls.Add(navFrame);
            Controls.Add(lineLabel);
            Controls.Add(settingsMenu);
            Controls.Add(bottomPanel);
            IconOptions.ShowIcon = false;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "SettingsDialog";
            SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            ((System.ComponentModel.ISupportInitialize)(settingsMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(navFrame)).EndInit();
            navFrame.ResumeLayout(false);
            navFrame.PerformLayout();
            appPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(appAccCtrl)).EndInit();
            appAccCtrl.ResumeLayout(false);
            appAccAppCnt.ResumeLayout(false);
            appAccAppCnt.PerformLayout();
            appTableLayout.ResumeLayout(false);
            appTableLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkHideWeekNumbers.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkHideAppFree.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkShowDateHeader.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkHighlightDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkFillCategoryColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkShowToday.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkShowAppointments.Properties)).EndInit();
            appAccRestrCnt.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(spinAppDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spinDispApp.Properties)).EndInit();
            appAccSrcCnt.ResumeLayout(false);
            appAccSrcCnt.PerformLayout();
            taskPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(accCtrlTask)).EndInit();
            accCtrlTask.ResumeLayout(false);
            accordionContentContainer1.ResumeLayout(false);
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkShowTasks.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkTaskOverdueRed.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkTaskCategoryColor.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkShowTaskDueDate.Properties)).EndInit();
            accordionContentContainer2.ResumeLayout(false);
            accordionContentContainer2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(spinDispTask.Properties)).EndInit();
            taskAccSrcCnt.ResumeLayout(false);
            taskAccSrcCnt.PerformLayout();
            miscPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(accCtrlMisc)).EndInit();
            accCtrlMisc.ResumeLayout(false);
            accordionContentContainer4.ResumeLayout(false);
            accordionContentContainer4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBarRefeshTimer)).EndInit();
            accordionContentContainer8.ResumeLayout(false);
            accordionContentContainer8.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDateFormat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbFirstDayOfWeek.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbWeekNrRule.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbLanguage.Properties)).EndInit();
            accCtrlLogCnt.ResumeLayout(false);
            accCtrlLogCnt.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(chkEnableTrace.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(chkEnableLogfile.Properties)).EndInit();
            accordionContentContainer9.ResumeLayout(false);
            accordionContentContainer9.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(trackBarDelay)).EndInit();
            licPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(accCtrlLic)).EndInit();
            accCtrlLic.ResumeLayout(false);
            accordionContentContainer5.ResumeLayout(false);
            accordionContentContainer5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(txtLicenseHolder.Properties)).EndInit();
            aboutPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(accCtrlAbout)).EndInit();
            accCtrlAbout.ResumeLayout(false);
            accordionContentContainer6.ResumeLayout(false);
            tableLayoutPanel4.ResumeLayout(false);
            tableLayoutPanel4.PerformLayout();
            accordionContentContainer7.ResumeLayout(false);
            flowLayoutPanel1.ResumeLayout(false);
            flowLayoutPanel1.PerformLayout();
            debugPage.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(accCtrlDebug)).EndInit();
            accCtrlDebug.ResumeLayout(false);
            accordionContentContainer10.ResumeLayout(false);
            accordionContentContainer10.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(cmbDemoMeetingCal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDemoBusinessCal.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(cmbDemoPrivateCal.Properties)).EndInit();
            accordionContentContainer11.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(chkDebugAccExpandMode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(bottomPanel)).EndInit();
            bottomPanel.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }

        private DevExpress.XtraBars.Navigation.AccordionControl settingsMenu;
        private DevExpress.XtraBars.Navigation.AccordionControlElement settingsMenuMain;
        private DevExpress.XtraBars.Navigation.AccordionControlElement settingsMenuApp;
        private DevExpress.XtraBars.Navigation.AccordionControlElement settingsMenuTask;
        private DevExpress.XtraBars.Navigation.AccordionControlElement settingsMenuMisc;
        private DevExpress.XtraBars.Navigation.AccordionControlElement settingsMenuLic;
        private DevExpress.XtraBars.Navigation.AccordionControlElement settingsMenuAbout;
        private DevExpress.XtraEditors.LabelControl lineLabel;
        private DevExpress.XtraBars.Navigation.NavigationFrame navFrame;
        private DevExpress.XtraBars.Navigation.NavigationPage appPage;
        private DevExpress.XtraBars.Navigation.NavigationPage taskPage;
        private DevExpress.XtraBars.Navigation.NavigationPage miscPage;
        private DevExpress.XtraBars.Navigation.NavigationPage licPage;
        private DevExpress.XtraBars.Navigation.NavigationPage aboutPage;
        private DevExpress.XtraBars.Navigation.AccordionControl appAccCtrl;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer appAccAppCnt;
        private DevExpress.XtraBars.Navigation.AccordionControlElement appAccCtrlTitle;
        private DevExpress.XtraBars.Navigation.AccordionControlElement appAccApp;
        private System.Windows.Forms.TableLayoutPanel appTableLayout;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private DevExpress.XtraEditors.ToggleSwitch chkShowToday;
        private DevExpress.XtraEditors.ToggleSwitch chkShowAppointments;
        private DevExpress.XtraEditors.LabelControl lblShowToday;
        private DevExpress.XtraEditors.ToggleSwitch chkHideAppFree;
        private DevExpress.XtraEditors.LabelControl lblUpApp;
        private DevExpress.XtraEditors.ToggleSwitch chkShowDateHeader;
        private DevExpress.XtraEditors.ToggleSwitch chkHighlightDays;
        private DevExpress.XtraEditors.ToggleSwitch chkFillCategoryColor;
        private DevExpress.XtraEditors.LabelControl lblShowDayInfo;
        private DevExpress.XtraEditors.LabelControl lblHighlightDays;
        private DevExpress.XtraEditors.LabelControl lblAppCatColor;
        private DevExpress.XtraEditors.LabelControl lblHideAppFree;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer appAccRestrCnt;
        private DevExpress.XtraBars.Navigation.AccordionControlElement appAccRestr;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblDispApp;
        private DevExpress.XtraEditors.LabelControl lblAppDays;
        private DevExpress.XtraEditors.SpinEdit spinDispApp;
        private DevExpress.XtraEditors.SpinEdit spinAppDays;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement1;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer appAccSrcCnt;
        private DevExpress.XtraBars.Navigation.AccordionControlElement appAccSrc;
        private Zaltabex.OutlookTodoPane.Settings.OutlookFolderChooser appFolderSrc;
        private DevExpress.XtraEditors.SimpleButton btnOK;
        private DevExpress.XtraEditors.SimpleButton btnCancel;
        private DevExpress.XtraBars.Navigation.AccordionControl accCtrlTask;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer1;
        private DevExpress.XtraEditors.LabelControl lblShowDueDate;
        private DevExpress.XtraEditors.ToggleSwitch chkShowTaskDueDate;
        private DevExpress.XtraEditors.ToggleSwitch chkShowTasks;
        private DevExpress.XtraEditors.LabelControl lblShowTasks;
        private DevExpress.XtraEditors.ToggleSwitch chkTaskCategoryColor;
        private DevExpress.XtraEditors.ToggleSwitch chkTaskOverdueRed;
        private DevExpress.XtraEditors.LabelControl lblUseCatColor;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer2;
        private DevExpress.XtraEditors.LabelControl lblDispTask;
        private DevExpress.XtraEditors.SpinEdit spinDispTask;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer taskAccSrcCnt;
        private Zaltabex.OutlookTodoPane.Settings.OutlookFolderChooser taskFolderSrc;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accCtrlTaskTitle;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement3;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement4;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement5;
        private DevExpress.XtraEditors.LabelControl lblHighlightOverDue;
        private DevExpress.XtraBars.Navigation.AccordionControl accCtrlMisc;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accCtrlLogCnt;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accCtrlMiscTitle;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accCtrlLog;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement2;
        private DevExpress.XtraEditors.SimpleButton btnOpenLogFile;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer4;
        private System.Windows.Forms.TrackBar trackBarRefeshTimer;
        private System.Windows.Forms.Label lblRefreshInterval;
        private System.Windows.Forms.Label lbl10Min;
        private System.Windows.Forms.Label lbl0Min;
        private DevExpress.XtraBars.Navigation.AccordionControl accCtrlLic;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer5;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement6;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement7;
        private DevExpress.XtraBars.Navigation.AccordionControl accCtrlAbout;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer6;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement8;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement9;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private DevExpress.XtraEditors.SimpleButton btnActivateLicense;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer7;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement10;
        private System.Windows.Forms.Label lblLogfile;
        private DevExpress.XtraEditors.LabelControl lblTxLicensStatus;
        private DevExpress.XtraEditors.LabelControl lblTxLicEmail;
        private DevExpress.XtraEditors.LabelControl lblLicenseStatus;
        private DevExpress.XtraEditors.LabelControl lblAboutCountry;
        private DevExpress.XtraEditors.LabelControl lblAboutCity;
        private DevExpress.XtraEditors.LabelControl lblAboutStreet;
        private DevExpress.XtraEditors.LabelControl lblAboutName;
        private DevExpress.XtraEditors.LabelControl lblTxProdName;
        private DevExpress.XtraEditors.LabelControl lblTxProdLastUpd;
        private DevExpress.XtraEditors.LabelControl lblLastUpdateCheck;
        private DevExpress.XtraEditors.LabelControl lblTxProdVersion;
        private DevExpress.XtraEditors.LabelControl lblProductVersion;
        private DevExpress.XtraEditors.LabelControl lblProdName;
        private DevExpress.XtraEditors.SimpleButton btnAboutSendSupporteMail;
        private DevExpress.XtraEditors.TextEdit txtLicenseHolder;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DevExpress.XtraEditors.LabelControl lblAboutPic;
        private DevExpress.XtraEditors.HyperlinkLabelControl lblAboutHomepage;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement11;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer8;
        private DevExpress.XtraEditors.ComboBoxEdit cmbLanguage;
        private DevExpress.XtraEditors.CheckEdit chkEnableLogfile;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer9;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement12;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblDelayInSeconds;
        private System.Windows.Forms.TrackBar trackBarDelay;
        private DevExpress.XtraEditors.ComboBoxEdit cmbWeekNrRule;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private DevExpress.XtraBars.Navigation.AccordionControlElement settingsMenuDebug;
        private DevExpress.XtraBars.Navigation.NavigationPage debugPage;
        private DevExpress.XtraBars.Navigation.AccordionControl accCtrlDebug;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement13;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement14;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer10;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btnDemoDates;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDemoPrivateCal;
        private DevExpress.XtraEditors.LabelControl lblDemoMeeting;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDemoMeetingCal;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDemoBusinessCal;
        private DevExpress.XtraBars.Navigation.AccordionContentContainer accordionContentContainer11;
        private DevExpress.XtraEditors.CheckEdit chkDebugAccExpandMode;
        private DevExpress.XtraBars.Navigation.AccordionControlElement accordionControlElement15;
        private DevExpress.XtraEditors.ComboBoxEdit cmbFirstDayOfWeek;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private DevExpress.XtraEditors.SimpleButton btnLicByNow;
        private DevExpress.XtraEditors.ComboBoxEdit cmbDateFormat;
        private System.Windows.Forms.Label label8;
        private DevExpress.XtraEditors.CheckEdit chkEnableTrace;
        private DevExpress.XtraEditors.ToggleSwitch chkHideWeekNumbers;
        private DevExpress.XtraEditors.LabelControl lblHideWeekNumbers;
        private DevExpress.XtraEditors.SimpleButton btnTest;
    }
}
