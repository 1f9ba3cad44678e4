namespace PrinoVex.ExchangeArchive
{
    partial class FolderMapping
    {
        private System.Windows.Forms.Label lblInbox;
        private System.Windows.Forms.TextBox txtInbox;
        private System.Windows.Forms.Label lblSentItems;
        private System.Windows.Forms.TextBox txtSentItems;
        private System.Windows.Forms.Label lblDrafts;
        private System.Windows.Forms.TextBox txtDrafts;
        private System.Windows.Forms.Label lblDeletedItems;
        private System.Windows.Forms.TextBox txtDeletedItems;
        private System.Windows.Forms.Label lblJunkEmail;
        private System.Windows.Forms.TextBox txtJunkEmail;
        private System.Windows.Forms.Label lblOtherFolder;
        private System.Windows.Forms.TextBox txtOtherFolder;
        private System.Windows.Forms.Label lblContact;
        private System.Windows.Forms.TextBox txtContact;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnCancel;

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblInbox = new System.Windows.Forms.Label();
            this.txtInbox = new System.Windows.Forms.TextBox();
            this.lblSentItems = new System.Windows.Forms.Label();
            this.txtSentItems = new System.Windows.Forms.TextBox();
            this.lblDrafts = new System.Windows.Forms.Label();
            this.txtDrafts = new System.Windows.Forms.TextBox();
            this.lblDeletedItems = new System.Windows.Forms.Label();
            this.txtDeletedItems = new System.Windows.Forms.TextBox();
            this.lblJunkEmail = new System.Windows.Forms.Label();
            this.txtJunkEmail = new System.Windows.Forms.TextBox();
            this.lblOtherFolder = new System.Windows.Forms.Label();
            this.txtOtherFolder = new System.Windows.Forms.TextBox();
            this.lblContact = new System.Windows.Forms.Label();
            this.txtContact = new System.Windows.Forms.TextBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.Location = new System.Drawing.Point(12, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(380, 32);
            this.lblInfo.Text = "Names of the Exchange / Office 365 folders the Notes mail folders are migrated into; folders not to migrate are separated by commas.";
            // 
            // lblInbox
            // 
            this.lblInbox.Location = new System.Drawing.Point(12, 52);
            this.lblInbox.Name = "lblInbox";
            this.lblInbox.Size = new System.Drawing.Size(140, 20);
            this.lblInbox.Text = "Inbox :";
            // 
            // txtInbox
            // 
            this.txtInbox.Location = new System.Drawing.Point(160, 50);
            this.txtInbox.Name = "txtInbox";
            this.txtInbox.Size = new System.Drawing.Size(230, 20);
            this.txtInbox.TabIndex = 0;
            this.txtInbox.Tag = "Inbox";
            // 
            // lblSentItems
            // 
            this.lblSentItems.Location = new System.Drawing.Point(12, 82);
            this.lblSentItems.Name = "lblSentItems";
            this.lblSentItems.Size = new System.Drawing.Size(140, 20);
            this.lblSentItems.Text = "Sent Items :";
            // 
            // txtSentItems
            // 
            this.txtSentItems.Location = new System.Drawing.Point(160, 80);
            this.txtSentItems.Name = "txtSentItems";
            this.txtSentItems.Size = new System.Drawing.Size(230, 20);
            this.txtSentItems.TabIndex = 1;
            this.txtSentItems.Tag = "Sent Items";
            // 
            // lblDrafts
            // 
            this.lblDrafts.Location = new System.Drawing.Point(12, 112);
            this.lblDrafts.Name = "lblDrafts";
            this.lblDrafts.Size = new System.Drawing.Size(140, 20);
            this.lblDrafts.Text = "Drafts :";
            // 
            // txtDrafts
            // 
            this.txtDrafts.Location = new System.Drawing.Point(160, 110);
            this.txtDrafts.Name = "txtDrafts";
            this.txtDrafts.Size = new System.Drawing.Size(230, 20);
            this.txtDrafts.TabIndex = 2;
            this.txtDrafts.Tag = "Drafts";
            // 
            // lblDeletedItems
            // 
            this.lblDeletedItems.Location = new System.Drawing.Point(12, 142);
            this.lblDeletedItems.Name = "lblDeletedItems";
            this.lblDeletedItems.Size = new System.Drawing.Size(140, 20);
            this.lblDeletedItems.Text = "Deleted Items :";
            // 
            // txtDeletedItems
            // 
            this.txtDeletedItems.Location = new System.Drawing.Point(160, 140);
            this.txtDeletedItems.Name = "txtDeletedItems";
            this.txtDeletedItems.Size = new System.Drawing.Size(230, 20);
            this.txtDeletedItems.TabIndex = 3;
            this.txtDeletedItems.Tag = "Deleted Items";
            // 
            // lblJunkEmail
            // 
            this.lblJunkEmail.Location = new System.Drawing.Point(12, 172);
            this.lblJunkEmail.Name = "lblJunkEmail";
            this.lblJunkEmail.Size = new System.Drawing.Size(140, 20);
            this.lblJunkEmail.Text = "Junk E-mail :";
            // 
            // txtJunkEmail
            // 
            this.txtJunkEmail.Location = new System.Drawing.Point(160, 170);
            this.txtJunkEmail.Name = "txtJunkEmail";
            this.txtJunkEmail.Size = new System.Drawing.Size(230, 20);
            this.txtJunkEmail.TabIndex = 4;
            this.txtJunkEmail.Tag = "Junk E-mail";
            // 
            // lblOtherFolder
            // 
            this.lblOtherFolder.Location = new System.Drawing.Point(12, 202);
            this.lblOtherFolder.Name = "lblOtherFolder";
            this.lblOtherFolder.Size = new System.Drawing.Size(140, 20);
            this.lblOtherFolder.Text = "Folders not to migrate :";
            // 
            // txtOtherFolder
            // 
            this.txtOtherFolder.Location = new System.Drawing.Point(160, 200);
            this.txtOtherFolder.Name = "txtOtherFolder";
            this.txtOtherFolder.Size = new System.Drawing.Size(230, 20);
            this.txtOtherFolder.TabIndex = 5;
            this.txtOtherFolder.Tag = "OtherFolder";
            // 
            // lblContact
            // 
            this.lblContact.Location = new System.Drawing.Point(12, 232);
            this.lblContact.Name = "lblContact";
            this.lblContact.Size = new System.Drawing.Size(140, 20);
            this.lblContact.Text = "Contacts :";
            // 
            // txtContact
            // 
            this.txtContact.Location = new System.Drawing.Point(160, 230);
            this.txtContact.Name = "txtContact";
            this.txtContact.Size = new System.Drawing.Size(230, 20);
            this.txtContact.TabIndex = 6;
            this.txtContact.Tag = "Contact";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(234, 268);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(75, 25);
            this.btnSave.TabIndex = 7;
            this.btnSave.Text = "Save";
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(315, 268);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 25);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            // 
            // FolderMapping
            // 
            this.AcceptButton = this.btnSave;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(404, 305);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblInbox);
            this.Controls.Add(this.txtInbox);
            this.Controls.Add(this.lblSentItems);
            this.Controls.Add(this.txtSentItems);
            this.Controls.Add(this.lblDrafts);
            this.Controls.Add(this.txtDrafts);
            this.Controls.Add(this.lblDeletedItems);
            this.Controls.Add(this.txtDeletedItems);
            this.Controls.Add(this.lblJunkEmail);
            this.Controls.Add(this.txtJunkEmail);
            this.Controls.Add(this.lblOtherFolder);
            this.Controls.Add(this.txtOtherFolder);
            this.Controls.Add(this.lblContact);
            this.Controls.Add(this.txtContact);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FolderMapping";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Folder Mapping";
            this.Load += new System.EventHandler(this.FolderMapping_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
