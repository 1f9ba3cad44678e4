/*
 * Lays out a fixed 372 by 96 dialog with two caption-and-value label pairs above a progress bar,
 * centred on screen and without minimize, maximize or taskbar button. It has no behaviour of its
 * own: the caller drives it by writing to its public controls.
 */
using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Small progress window shown while an NSF file is read for preview (BulkMigrationUsrCntrl.startProgressBar):
    /// the file name in Mailbox, the folder being read in Folder, and the step in progressStatus.
    /// </summary>
    public class BulkFormProgress : Form
    {
        /// <summary>
        /// The bar keeps the ProgressBar defaults of 0 to 100, because no range is set here.
        /// </summary>
        public System.Windows.Forms.ProgressBar progressStatus;
        /// <summary>
        /// AutoEllipsis cuts a long file name or folder path to the 285-pixel width and ends it
        /// with an ellipsis.
        /// </summary>
        public System.Windows.Forms.Label Mailbox;
        public System.Windows.Forms.Label Folder;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblMailboxCaption;
        private System.Windows.Forms.Label lblFolderCaption;

        public BulkFormProgress()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMailboxCaption = new System.Windows.Forms.Label();
            this.Mailbox = new System.Windows.Forms.Label();
            this.lblFolderCaption = new System.Windows.Forms.Label();
            this.Folder = new System.Windows.Forms.Label();
            this.progressStatus = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // lblMailboxCaption
            // 
            this.lblMailboxCaption.Location = new System.Drawing.Point(12, 12);
            this.lblMailboxCaption.Name = "lblMailboxCaption";
            this.lblMailboxCaption.Size = new System.Drawing.Size(60, 16);
            this.lblMailboxCaption.TabIndex = 0;
            this.lblMailboxCaption.Text = "Mailbox:";
            // 
            // Mailbox
            // 
            this.Mailbox.AutoEllipsis = true;
            this.Mailbox.Location = new System.Drawing.Point(75, 12);
            this.Mailbox.Name = "Mailbox";
            this.Mailbox.Size = new System.Drawing.Size(285, 16);
            this.Mailbox.TabIndex = 1;
            // 
            // lblFolderCaption
            // 
            this.lblFolderCaption.Location = new System.Drawing.Point(12, 36);
            this.lblFolderCaption.Name = "lblFolderCaption";
            this.lblFolderCaption.Size = new System.Drawing.Size(60, 16);
            this.lblFolderCaption.TabIndex = 2;
            this.lblFolderCaption.Text = "Folder:";
            // 
            // Folder
            // 
            this.Folder.AutoEllipsis = true;
            this.Folder.Location = new System.Drawing.Point(75, 36);
            this.Folder.Name = "Folder";
            this.Folder.Size = new System.Drawing.Size(285, 16);
            this.Folder.TabIndex = 3;
            // 
            // progressStatus
            // 
            this.progressStatus.Location = new System.Drawing.Point(12, 62);
            this.progressStatus.Name = "progressStatus";
            this.progressStatus.Size = new System.Drawing.Size(348, 20);
            this.progressStatus.TabIndex = 4;
            // 
            // BulkFormProgress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(372, 96);
            this.Controls.Add(this.lblMailboxCaption);
            this.Controls.Add(this.Mailbox);
            this.Controls.Add(this.lblFolderCaption);
            this.Controls.Add(this.Folder);
            this.Controls.Add(this.progressStatus);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BulkFormProgress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Reading NSF file...";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
