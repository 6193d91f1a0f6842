namespace Zaltabex.OutlookTodoPane
{
    partial class ManageTodoPaneRibbon : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        private System.ComponentModel.IContainer components = null;

        public ManageTodoPaneRibbon()
            : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.zaltabexTab = this.Factory.CreateRibbonTab();
            this.groupTodo = this.Factory.CreateRibbonGroup();
            this.todoBarToggleButton = this.Factory.CreateRibbonToggleButton();
            this.zaltabexTab.SuspendLayout();
            this.groupTodo.SuspendLayout();
            this.SuspendLayout();
            // 
            // zaltabexTab
            // 
            this.zaltabexTab.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.zaltabexTab.ControlId.OfficeId = "TabView";
            this.zaltabexTab.Groups.Add(this.groupTodo);
            this.zaltabexTab.Label = "TabView";
            this.zaltabexTab.Name = "zaltabexTab";
            // 
            // groupTodo
            // 
            this.groupTodo.Items.Add(this.todoBarToggleButton);
            this.groupTodo.Label = "Zaltabex";
            this.groupTodo.Name = "groupTodo";
            this.groupTodo.Position = this.Factory.RibbonPosition.AfterOfficeId("GroupLayout");
            // 
            // todoBarToggleButton
            // 
            this.todoBarToggleButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.todoBarToggleButton.Description = "Shows or hides the Zaltabex Todo Bar";
            this.todoBarToggleButton.Image = global::Zaltabex.OutlookTodoPane.Properties.Resources.Logo_32x32;
            this.todoBarToggleButton.Label = "TodoPane";
            this.todoBarToggleButton.Name = "todoBarToggleButton";
            this.todoBarToggleButton.ScreenTip = "Show/Hide the Zaltabex TodoPane";
            this.todoBarToggleButton.ShowImage = true;
            this.todoBarToggleButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.todoBarToggleButton_Click);
            // 
            // ManageTodoPaneRibbon
            // 
            this.Name = "ManageTodoPaneRibbon";
            this.RibbonType = "Microsoft.Outlook.Explorer";
            this.Tabs.Add(this.zaltabexTab);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.ManageTodoPaneRibbon_Load);
            this.zaltabexTab.ResumeLayout(false);
            this.zaltabexTab.PerformLayout();
            this.groupTodo.ResumeLayout(false);
            this.groupTodo.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab zaltabexTab;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup groupTodo;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton todoBarToggleButton;
    }

    [System.Diagnostics.DebuggerNonUserCode]
    [System.CodeDom.Compiler.GeneratedCode("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "16.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {
        internal ManageTodoPaneRibbon ManageTodoPaneRibbon
        {
            get { return this.GetRibbon<ManageTodoPaneRibbon>(); }
        }

        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory)
            : base(factory)
        {
        }

        internal ThisRibbonCollection this[Microsoft.Office.Interop.Outlook.Inspector inspector]
        {
            get { return this.GetRibbonContextCollection<ThisRibbonCollection>(inspector); }
        }

        internal ThisRibbonCollection this[Microsoft.Office.Interop.Outlook.Explorer explorer]
        {
            get { return this.GetRibbonContextCollection<ThisRibbonCollection>(explorer); }
        }
    }
}
