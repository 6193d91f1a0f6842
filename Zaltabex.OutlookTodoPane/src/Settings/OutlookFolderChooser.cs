/*
 * Lets the user build a list of Outlook folders, each with a background color picked by the user,
 * for a settings screen. Folders arrive three ways: the Outlook folder picker, whose result
 * CheckFolder tests against FolderItemsType; a shared-folder dialog offered from the add button's
 * drop-down; and AddFolders, which reloads saved items. Every path ends in the OutlookFolderItem
 * overload of AddItemToListView, which keeps the item in the row's Tag, so GetSelectedFolders
 * reads the list back from the rows. The add button's wiring and drop-down are set up in OnLoad
 * from AllowSharedFolders, so FolderItemsType must be set before the control loads.
 */
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Zaltabex.OutlookTodoPane.Settings
{
    /// <summary>
    /// Control for picking outlook folders.
    /// </summary>
    public class OutlookFolderChooser : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Owns statusImageList and is disposed in Dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private ColumnHeader colStatus;
        private ColumnHeader colName;
        private ImageList statusImageList;
        /// <summary>
        /// Details view with two columns: colStatus shows only the folder's color as its
        /// background, colName shows the display name. MultiSelect is off, so at most one row is
        /// selected.
        /// </summary>
        private ListView folderList;
        private DevExpress.XtraEditors.SimpleButton btnDelFolder;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private LabelControl lblInfo;
        /// <summary>
        /// A plain click opens the Outlook folder picker. When shared folders are allowed, it also
        /// shows a drop-down menu.
        /// </summary>
        private DevExpress.XtraEditors.DropDownButton btnAdd;

        /// <summary>
        /// Gets or sets type of folder items to fetch.
        /// </summary>
        public Microsoft.Office.Interop.Outlook.OlItemType FolderItemsType { get; set; }

        /// <summary>
        /// Default folder type of the shared-folder picker.
        /// </summary>
        protected virtual Microsoft.Office.Interop.Outlook.OlDefaultFolders SharedFolderType => Microsoft.Office.Interop.Outlook.OlDefaultFolders.olFolderCalendar;

        /// <summary>
        /// Whether the add button offers the shared-folder entry.
        /// </summary>
        protected virtual bool AllowSharedFolders => this.FolderItemsType == Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem;

        /// <summary>
        /// Initializes a new instance of the <see cref="OutlookFolderChooser"/> class.
        /// </summary>
        public OutlookFolderChooser()
        {
            this.InitializeComponent();
        }

        /// <inheritdoc/>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Double-clicking a row opens the color dialog again for that row.
            this.folderList.DoubleClick += this.FolderList_DoubleClick;
            // The arrow starts hidden so the button acts as a plain button unless the
            // shared-folder entry is added below.
            this.btnAdd.DropDownArrowStyle = DropDownArrowStyle.Hide;
            this.btnAdd.Click += this.btnAdd_Click;

            // Only calendar mode (or a FolderChooser) gets the shared-folder entry, and with it the
            // drop-down menu. Each menu item is wired to the same handler, which tells the actions
            // apart by sender.
            if (this.AllowSharedFolders)
            {
                // Calender Item
                this.btnAdd.DropDownArrowStyle = DropDownArrowStyle.Default;
                this.btnAdd.DropDownControl = this.menu;
                this.menu.Items.Add(new DXMenuItem(Properties.Resources.AddSharedFolder)
                {
                    Tag = "addShared",
                });
                foreach (DXMenuItem item in this.menu.Items)
                {
                    item.Click += this.btnAdd_Click;
                }  
            }
        }

        /// <summary>
        /// Holds the shared-folder entry. It is filled only in OnLoad, and only when
        /// AllowSharedFolders is true.
        /// </summary>
        private DXPopupMenu menu = new DXPopupMenu();

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // A click on the button itself has the button as sender, so the action stays "add".
            // Menu items carry their action in Tag.
            var action = "add";
            if (sender is DXMenuItem item)
            {
                action = item.Tag.ToString();
            }

            if (action == "add")
            {
                // PickFolder returns null when the user cancels, and the as-cast yields null for
                // any other object type, so both cases skip adding.
                var folder = Globals.ThisAddIn.Application.Session.PickFolder() as Microsoft.Office.Interop.Outlook.MAPIFolder;
                try
                {
                    if (folder != null && this.CheckFolder(folder))
                    {
                        this.AddItemToListView(folder);
                    }
                }
                finally
                {
                    if (folder != null)
                    {
                        // Runs on every path, including a refusal, so the picked folder's COM
                        // reference is always released.
                        OutlookHelper.ReleaseComObject(folder);
                    }
                }
            }
            else if (action == "addShared")
            {
                using (var dlg = new Controls.Settings.SharedFolderPicker())
                {
                    dlg.SharedFolderType = this.SharedFolderType;
                    // The dialog must close with OK and have an item chosen; otherwise nothing is
                    // added.
                    if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK && dlg.SelectedItem != null)
                    {
                        // The row shows the folder name with the recipient in brackets, e.g. name
                        // "Calendar" and recipient "Team" give "Calendar (Team)".
                        var title = string.Format("{0} ({1})", dlg.SelectedItem.Name, dlg.SelectedRecipient);

                        var entryId = dlg.SelectedItem.EntryId;
                        var storeId = dlg.SelectedItem.StoreId;

                        this.AddItemToListView(title, storeId, entryId);
                    }
                }
            }
        }

        /// <summary>
        /// Checks a picked folder before it is added. Task mode accepts task and mail folders;
        /// every other mode accepts only appointment folders. A refused folder shows a message and
        /// is not added.
        /// </summary>
        protected virtual bool CheckFolder(Microsoft.Office.Interop.Outlook.MAPIFolder folder)
        {
            // Worked cases: in task mode, a mail folder passes both tests and is accepted. In
            // appointment mode, a contacts folder fails the second test and is refused.
            if ((this.FolderItemsType == Microsoft.Office.Interop.Outlook.OlItemType.olTaskItem &&
                folder.DefaultItemType != Microsoft.Office.Interop.Outlook.OlItemType.olTaskItem &&
                folder.DefaultItemType != Microsoft.Office.Interop.Outlook.OlItemType.olMailItem) ||
                (this.FolderItemsType != Microsoft.Office.Interop.Outlook.OlItemType.olTaskItem &&
                folder.DefaultItemType != Microsoft.Office.Interop.Outlook.OlItemType.olAppointmentItem))
            {
                if (this.FolderItemsType == Microsoft.Office.Interop.Outlook.OlItemType.olTaskItem)
                {
                    MessageBox.Show(Properties.Resources.ThisFolderIsNotAValidTaskfolder, "Invalid Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
                else
                {
                    MessageBox.Show(Properties.Resources.ThisFolderIsNotAValidAppointmentFolder, "Invalid Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only the first selected row is recolored. Cancelling the dialog sets the color to white,
        /// because ChooseFolderColor returns white on cancel.
        /// </summary>
        private void FolderList_DoubleClick(object sender, EventArgs e)
        {
            if (this.folderList.SelectedItems != null &&
                this.folderList.SelectedItems.Count > 0)
            {
                var color = this.ChooseFolderColor();

                var item = this.folderList.SelectedItems[0].Tag as OutlookFolderItem;

                item.FolderColor = color;
                // This colors only the first column, since the name sub-item keeps its own white
                // style.
                this.folderList.SelectedItems[0].BackColor = color;
            }
        }

        /// <summary>
        /// Does the same as the "add" branch of btnAdd_Click, returning early on a refused folder.
        /// The finally block still releases the COM reference.
        /// </summary>
        private void btnAddFolder_Click(object sender, EventArgs e)
        {
            var folder = Globals.ThisAddIn.Application.Session.PickFolder() as Microsoft.Office.Interop.Outlook.MAPIFolder;
            try
            {
                if (folder != null)
                {
                    if (!this.CheckFolder(folder))
                    {
                        return;
                    }

                    this.AddItemToListView(folder);
                }
            }
            finally
            {
                if (folder != null)
                {
                    OutlookHelper.ReleaseComObject(folder);
                }
            }
        }

        /// <summary>
        /// Adds a new item by given folder details to dialog.
        /// </summary>
        /// <param name="folderName">Name of folder.</param>
        /// <param name="storeId">Store id of the folder.</param>
        /// <param name="entryId">Entry id of the folder.</param>
        protected void AddItemToListView(string folderName, string storeId, string entryId)
        {
            // An entry is a duplicate only when name, store id and entry id all match. A stored
            // null id is compared as the text "na".
            foreach (ListViewItem item in this.folderList.Items)
            {
                if (item.Tag is OutlookFolderItem)
                {
                    var folder = (OutlookFolderItem)item.Tag;
                    if (folder.Name == folderName &&
                        ((folder.StoreId ?? "na") == storeId &&
                        (folder.EntryId ?? "na") == entryId))
                    {
                        MessageBox.Show(Properties.Resources.SourceAlreadyDefined, "Duplicated Folder", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                }
            }

            // The color dialog opens only after the duplicate check passes, so a duplicate never
            // prompts for a color.
            var color = this.ChooseFolderColor();
            this.AddItemToListView(new OutlookFolderItem(folderName, entryId, storeId, color));
        }

        /// <summary>
        /// Adds a new item to list view.
        /// </summary>
        /// <param name="folder">Outlook folder to be added.</param>
        protected void AddItemToListView(Microsoft.Office.Interop.Outlook.MAPIFolder folder)
        {
            string displayName;
            // With a store, the label is "folder (store display name)". Without one, it is the
            // bare folder name.
            if (folder.Store != null)
            {
                displayName = string.Format("{0} ({1})", folder.Name, folder.Store.DisplayName);
            }
            else
            {
                displayName = folder.Name;
            }

            // The COM folder's ids are copied into strings here, so the caller can release the
            // folder once this returns.
            this.AddItemToListView(displayName, folder.StoreID, folder.EntryID);
        }

        /// <summary>
        /// Chooses color for a folder.
        /// </summary>
        protected Color ChooseFolderColor()
        {
            // The using block disposes the dialog on both the OK and the cancel path.
            using (ColorDialog dlg = new ColorDialog())
            {
                dlg.AllowFullOpen = true;
                dlg.AnyColor = true;
                dlg.FullOpen = true;
                dlg.ShowHelp = true;
                // Fills the dialog's custom color slots with a fixed preset palette each time it
                // opens.
                dlg.CustomColors = new int[] { 16246477, 10345926, 10864631, 13092810, 8639989, 15327397, 14923000, 10665420, 11053302 };
                // The dialog starts on white, the same color returned on cancel.
                dlg.Color = Color.White;
                if (dlg.ShowDialog(this.FindForm()) == DialogResult.OK)
                {
                    return dlg.Color;
                }
            }

            // Reached when the dialog is not confirmed with OK.
            return Color.White;
        }

        /// <summary>
        /// Adds a new item to list view.
        /// </summary>
        /// <param name="folder">Folder Item to be added.</param>
        protected void AddItemToListView(OutlookFolderItem folder)
        {
            var item = new ListViewItem();
            item.BackColor = folder.FolderColor;
            // Without this, the name sub-item would take the row's back color instead of staying
            // white.
            item.UseItemStyleForSubItems = false;
            // The first column shows no text; it only displays the folder color.
            item.Text = string.Empty;
            item.Tag = folder;

            item.SubItems.Add(new ListViewItem.ListViewSubItem(item, folder.Name)
            {
                BackColor = Color.White,
            });

            this.folderList.Items.Add(item);
        }

        /// <summary>
        /// Removes only the first selected row. With MultiSelect off, that is the whole selection.
        /// </summary>
        private void btnDelFolder_Click(object sender, EventArgs e)
        {
            if (this.folderList.SelectedItems != null &&
                this.folderList.SelectedItems.Count > 0)
            {
                this.folderList.Items.Remove(this.folderList.SelectedItems[0]);
            }
        }

        /// <summary>
        /// Adds a list of folders to dialog.
        /// </summary>
        /// <param name="folders">Folders to be added.</param>
        public void AddFolders(List<OutlookFolderItem> folders)
        {
            // Adds each item as it is, with its stored color, skipping both the duplicate check
            // and the color dialog.
            foreach (var folder in folders)
            {
                this.AddItemToListView(folder);
            }
        }

        /// <summary>
        /// Get list of selected folders.
        /// </summary>
        public List<OutlookFolderItem> GetSelectedFolders()
        {
            List<OutlookFolderItem> items = new List<OutlookFolderItem>();
            // Returns every row's folder in list order, whatever the ListView selection is. Rows
            // whose Tag is not an OutlookFolderItem are skipped.
            foreach (ListViewItem item in this.folderList.Items)
            {
                if (item.Tag is OutlookFolderItem)
                {
                    items.Add(item.Tag as OutlookFolderItem);
                }
            }

            return items;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The designer container is disposed only on an explicit dispose, not during
            // finalization.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutlookFolderChooser));
            this.folderList = new System.Windows.Forms.ListView();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.statusImageList = new System.Windows.Forms.ImageList(this.components);
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.btnDelFolder = new DevExpress.XtraEditors.SimpleButton();
            this.btnAdd = new DevExpress.XtraEditors.DropDownButton();
            this.lblInfo = new LabelControl();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderList
            // 
            this.folderList.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.folderList, "folderList");
            this.folderList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.folderList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colStatus,
            this.colName});
            this.tableLayoutPanel2.SetColumnSpan(this.folderList, 2);
            this.folderList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.folderList.FullRowSelect = true;
            this.folderList.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.folderList.HideSelection = false;
            this.folderList.MultiSelect = false;
            this.folderList.Name = "folderList";
            this.tableLayoutPanel2.SetRowSpan(this.folderList, 3);
            this.folderList.ShowGroups = false;
            this.folderList.UseCompatibleStateImageBehavior = false;
            this.folderList.View = System.Windows.Forms.View.Details;
            // 
            // colStatus
            // 
            resources.ApplyResources(this.colStatus, "colStatus");
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // statusImageList
            // 
            this.statusImageList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("statusImageList.ImageStream")));
            this.statusImageList.TransparentColor = System.Drawing.Color.Transparent;
            this.statusImageList.Images.SetKeyName(0, "dialog-apply.png");
            this.statusImageList.Images.SetKeyName(1, "dialog-cancel-3.png");
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel2.Controls.Add(this.folderList, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.lblInfo, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.btnDelFolder, 1, 4);
            this.tableLayoutPanel2.Controls.Add(this.btnAdd, 0, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // btnDelFolder
            // 
            resources.ApplyResources(this.btnDelFolder, "btnDelFolder");
            this.btnDelFolder.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnDelFolder.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
            this.btnDelFolder.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnDelFolder.ImageOptions.SvgImage")));
            this.btnDelFolder.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            this.btnDelFolder.Name = "btnDelFolder";
            this.btnDelFolder.ShowFocusRectangle = DevExpress.Utils.DefaultBoolean.False;
            this.btnDelFolder.Click += new System.EventHandler(this.btnDelFolder_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.ImageOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.btnAdd.ImageOptions.SvgImage = ((DevExpress.Utils.Svg.SvgImage)(resources.GetObject("btnAdd.ImageOptions.SvgImage")));
            this.btnAdd.ImageOptions.SvgImageSize = new System.Drawing.Size(16, 16);
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            // 
            // lblInfo
            // 
            resources.ApplyResources(this.lblInfo, "lblInfo");
            this.tableLayoutPanel2.SetColumnSpan(this.lblInfo, 2);
            this.lblInfo.Name = "lblInfo";
            // 
            // OutlookFolderChooser
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel2);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(59)))), ((int)(((byte)(59)))));
            this.Name = "OutlookFolderChooser";
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
