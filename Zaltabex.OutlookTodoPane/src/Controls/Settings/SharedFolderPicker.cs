using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;

namespace Zaltabex.OutlookTodoPane.Controls.Settings
{
    /// <summary>
    /// Asks for another person's e-mail address and opens that person's shared default folder of
    /// SharedFolderType.
    /// </summary>
    public class SharedFolderPicker : Form
    {
        private readonly TextBox txtRecipient = new TextBox() { Bounds = new Rectangle(12, 30, 292, 20), Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top };

        public OlDefaultFolders SharedFolderType { get; set; }
        public OutlookFolderItem SelectedItem { get; protected set; }
        public string SelectedRecipient { get; protected set; }

        public SharedFolderPicker()
        {
            // btnOK has no DialogResult, so the dialog closes only when btnOK_Click sets one after
            // a successful lookup. Cancel closes through its own DialogResult.
            Button btnOK = new Button() { Text = "OK", Bounds = new Rectangle(148, 64, 75, 23) };
            Button btnCancel = new Button() { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(229, 64, 75, 23) };
            btnOK.Click += btnOK_Click;

            Text = Properties.Resources.AddSharedFolder;
            ClientSize = new Size(316, 99);
            Controls.AddRange(new Control[] { new Label() { Text = "E-mail address of the person sharing the folder:", AutoSize = true, Location = new Point(9, 10) }, txtRecipient, btnOK, btnCancel });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            // Enter runs btnOK_Click and Escape triggers Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string recipient = txtRecipient.Text.Trim();
            // An empty or blank address skips the lookup and gets the same warning as an address
            // that does not resolve.
            MAPIFolder folder = string.IsNullOrEmpty(recipient) ? null : OutlookHelper.LoadSharedMAPIFolder(recipient, SharedFolderType);
            if (folder == null)
            {
                // The dialog stays open so the address can be corrected.
                MessageBox.Show(this, string.Format("'{0}' could not be resolved to a shared folder.", recipient), Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Name and IDs are copied out before the COM object is released. folder must not be
            // used after the release.
            SelectedItem = new OutlookFolderItem(folder.Name, folder.EntryID, folder.StoreID, Color.White);
            SelectedRecipient = recipient;
            OutlookHelper.ReleaseComObject(folder);
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
