namespace PrinoVex.ExchangeArchive
{
    partial class BulkMigrationUsrCntrl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BulkMigrationUsrCntrl));
            this.mainTable = new System.Windows.Forms.TableLayoutPanel();
            this.pnlBulkMigrationHeading = new System.Windows.Forms.Panel();
            this.lblBulkMigrationHeader = new System.Windows.Forms.Label();
            this.pnlSelectNsfFiles = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.selectDestinationFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.loadNSFThread = new System.ComponentModel.BackgroundWorker();
            this.openNsfFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.NSFFolderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlAction = new System.Windows.Forms.Panel();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnPrevious = new System.Windows.Forms.Button();
            this.ExportToPst_btn = new System.Windows.Forms.Button();
            this.tblInnerView = new System.Windows.Forms.TableLayoutPanel();
            this.pnlInnerLeft = new System.Windows.Forms.Panel();
            this.pnlInnerRight = new System.Windows.Forms.Panel();
            this.AddNsf_btn = new System.Windows.Forms.Button();
            this.AddFolder_btn = new System.Windows.Forms.Button();
            this.Remove_btn = new System.Windows.Forms.Button();
            this.NSfGridView = new System.Windows.Forms.DataGridView();
            this.colNsfName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colMailboxName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Office365UserID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Office365UserPassword = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.notesSession = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.notesDatabase = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.NsfContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.viewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mainTable.SuspendLayout();
            this.pnlBulkMigrationHeading.SuspendLayout();
            this.pnlSelectNsfFiles.SuspendLayout();
            this.pnlAction.SuspendLayout();
            this.tblInnerView.SuspendLayout();
            this.pnlInnerLeft.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.NSfGridView)).BeginInit();
            this.NsfContextMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainTable
            // 
            this.mainTable.BackColor = System.Drawing.Color.Transparent;
            this.mainTable.ColumnCount = 1;
            this.mainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.mainTable.Controls.Add(this.pnlBulkMigrationHeading, 0, 0);
            this.mainTable.Controls.Add(this.pnlAction, 0, 2);
            this.mainTable.Controls.Add(this.tblInnerView, 0, 1);
            this.mainTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTable.Location = new System.Drawing.Point(0, 0);
            this.mainTable.Name = "mainTable";
            this.mainTable.RowCount = 3;
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.mainTable.Size = new System.Drawing.Size(720, 350);
            this.mainTable.TabIndex = 0;
            // 
            // pnlBulkMigrationHeading
            // 
            this.pnlBulkMigrationHeading.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.pnlBulkMigrationHeading.Controls.Add(this.lblBulkMigrationHeader);
            this.pnlBulkMigrationHeading.Controls.Add(this.pnlSelectNsfFiles);
            this.pnlBulkMigrationHeading.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlBulkMigrationHeading.Location = new System.Drawing.Point(3, 3);
            this.pnlBulkMigrationHeading.Name = "pnlBulkMigrationHeading";
            this.pnlBulkMigrationHeading.Size = new System.Drawing.Size(714, 54);
            this.pnlBulkMigrationHeading.TabIndex = 0;
            this.pnlBulkMigrationHeading.Click += new System.EventHandler(this.pnlBulkMigrationHeading_Click);
            // 
            // lblBulkMigrationHeader
            // 
            this.lblBulkMigrationHeader.AutoSize = true;
            this.lblBulkMigrationHeader.BackColor = System.Drawing.Color.Transparent;
            this.lblBulkMigrationHeader.Font = new System.Drawing.Font("Times New Roman", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBulkMigrationHeader.Location = new System.Drawing.Point(25, 21);
            this.lblBulkMigrationHeader.MinimumSize = new System.Drawing.Size(0, 25);
            this.lblBulkMigrationHeader.Name = "lblBulkMigrationHeader";
            this.lblBulkMigrationHeader.Size = new System.Drawing.Size(304, 25);
            this.lblBulkMigrationHeader.TabIndex = 0;
            this.lblBulkMigrationHeader.Text = "Step 2: Bulk Conversion for IBM Notes to MS Exchange";
            // 
            // pnlSelectNsfFiles
            // 
            this.pnlSelectNsfFiles.Controls.Add(this.label1);
            this.pnlSelectNsfFiles.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSelectNsfFiles.Location = new System.Drawing.Point(0, 0);
            this.pnlSelectNsfFiles.Name = "pnlSelectNsfFiles";
            this.pnlSelectNsfFiles.Size = new System.Drawing.Size(714, 16);
            this.pnlSelectNsfFiles.TabIndex = 2;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(9, 2);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(190, 17);
            this.label1.TabIndex = 3;
            this.label1.Text = "Select NSF Files And Folders";
            // 
            // loadNSFThread
            // 
            this.loadNSFThread.WorkerReportsProgress = true;
            this.loadNSFThread.WorkerSupportsCancellation = true;
            // 
            // openNsfFileDialog
            // 
            this.openNsfFileDialog.Multiselect = true;
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlAction
            // 
            this.pnlAction.BackColor = System.Drawing.Color.Transparent;
            this.pnlAction.Controls.Add(this.btnCancel);
            this.pnlAction.Controls.Add(this.btnPrevious);
            this.pnlAction.Controls.Add(this.ExportToPst_btn);
            this.pnlAction.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlAction.Location = new System.Drawing.Point(3, 314);
            this.pnlAction.Name = "pnlAction";
            this.pnlAction.Size = new System.Drawing.Size(714, 33);
            this.pnlAction.TabIndex = 2;
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.Transparent;
            this.btnCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnCancel.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnCancel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnCancel.Location = new System.Drawing.Point(305, 5);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(63, 22);
            this.btnCancel.TabIndex = 10;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnPrevious
            // 
            this.btnPrevious.BackColor = System.Drawing.Color.Transparent;
            this.btnPrevious.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnPrevious.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.btnPrevious.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnPrevious.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnPrevious.Location = new System.Drawing.Point(234, 5);
            this.btnPrevious.Name = "btnPrevious";
            this.btnPrevious.Size = new System.Drawing.Size(63, 22);
            this.btnPrevious.TabIndex = 9;
            this.btnPrevious.Text = "Previous";
            this.btnPrevious.UseVisualStyleBackColor = false;
            this.btnPrevious.Click += new System.EventHandler(this.btnPrevious_Click);
            // 
            // ExportToPst_btn
            // 
            this.ExportToPst_btn.BackColor = System.Drawing.Color.Transparent;
            this.ExportToPst_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ExportToPst_btn.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.ExportToPst_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.ExportToPst_btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.ExportToPst_btn.Location = new System.Drawing.Point(376, 5);
            this.ExportToPst_btn.Name = "ExportToPst_btn";
            this.ExportToPst_btn.Size = new System.Drawing.Size(63, 22);
            this.ExportToPst_btn.TabIndex = 8;
            this.ExportToPst_btn.Text = "Next";
            this.ExportToPst_btn.UseVisualStyleBackColor = false;
            this.ExportToPst_btn.Click += new System.EventHandler(this.ExportToPst_btn_Click);
            // 
            // tblInnerView
            // 
            this.tblInnerView.ColumnCount = 2;
            this.tblInnerView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 534F));
            this.tblInnerView.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblInnerView.Controls.Add(this.pnlInnerLeft, 0, 0);
            this.tblInnerView.Controls.Add(this.pnlInnerRight, 1, 0);
            this.tblInnerView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblInnerView.Location = new System.Drawing.Point(3, 63);
            this.tblInnerView.Name = "tblInnerView";
            this.tblInnerView.RowCount = 1;
            this.tblInnerView.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblInnerView.Size = new System.Drawing.Size(714, 245);
            this.tblInnerView.TabIndex = 3;
            // 
            // pnlInnerLeft
            // 
            this.pnlInnerLeft.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.pnlInnerLeft.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.pnlInnerLeft.Controls.Add(this.NSfGridView);
            this.pnlInnerLeft.Controls.Add(this.AddNsf_btn);
            this.pnlInnerLeft.Controls.Add(this.AddFolder_btn);
            this.pnlInnerLeft.Controls.Add(this.Remove_btn);
            this.pnlInnerLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlInnerLeft.Location = new System.Drawing.Point(3, 3);
            this.pnlInnerLeft.Name = "pnlInnerLeft";
            this.pnlInnerLeft.Size = new System.Drawing.Size(528, 239);
            this.pnlInnerLeft.TabIndex = 0;
            // 
            // pnlInnerRight
            // 
            this.pnlInnerRight.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlInnerRight.Location = new System.Drawing.Point(537, 3);
            this.pnlInnerRight.Name = "pnlInnerRight";
            this.pnlInnerRight.Size = new System.Drawing.Size(174, 236);
            this.pnlInnerRight.TabIndex = 1;
            // 
            // AddNsf_btn
            // 
            this.AddNsf_btn.BackColor = System.Drawing.Color.Transparent;
            this.AddNsf_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.AddNsf_btn.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.AddNsf_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddNsf_btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.AddNsf_btn.Location = new System.Drawing.Point(3, 212);
            this.AddNsf_btn.Name = "AddNsf_btn";
            this.AddNsf_btn.Size = new System.Drawing.Size(63, 22);
            this.AddNsf_btn.TabIndex = 4;
            this.AddNsf_btn.Text = "Add File";
            this.AddNsf_btn.UseVisualStyleBackColor = false;
            this.AddNsf_btn.Click += new System.EventHandler(this.AddNsf_btn_Click);
            // 
            // AddFolder_btn
            // 
            this.AddFolder_btn.BackColor = System.Drawing.Color.Transparent;
            this.AddFolder_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.AddFolder_btn.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.AddFolder_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AddFolder_btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.AddFolder_btn.Location = new System.Drawing.Point(71, 212);
            this.AddFolder_btn.Name = "AddFolder_btn";
            this.AddFolder_btn.Size = new System.Drawing.Size(88, 22);
            this.AddFolder_btn.TabIndex = 5;
            this.AddFolder_btn.Text = "Add Folder";
            this.AddFolder_btn.UseVisualStyleBackColor = false;
            this.AddFolder_btn.Click += new System.EventHandler(this.AddFolder_btn_Click);
            // 
            // Remove_btn
            // 
            this.Remove_btn.BackColor = System.Drawing.Color.Transparent;
            this.Remove_btn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.Remove_btn.FlatAppearance.BorderColor = System.Drawing.Color.Wheat;
            this.Remove_btn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Remove_btn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.Remove_btn.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.Remove_btn.Location = new System.Drawing.Point(165, 212);
            this.Remove_btn.Name = "Remove_btn";
            this.Remove_btn.Size = new System.Drawing.Size(110, 22);
            this.Remove_btn.TabIndex = 6;
            this.Remove_btn.Text = "Remove Selected";
            this.Remove_btn.UseVisualStyleBackColor = false;
            this.Remove_btn.Click += new System.EventHandler(this.Remove_btn_Click);
            // 
            // NSfGridView
            // 
            this.NSfGridView.AllowUserToAddRows = false;
            this.NSfGridView.AllowUserToDeleteRows = false;
            this.NSfGridView.AllowUserToResizeColumns = false;
            this.NSfGridView.AllowUserToResizeRows = false;
            this.NSfGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.NSfGridView.ContextMenuStrip = this.NsfContextMenu;
            this.NSfGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNsfName,
            this.colMailboxName,
            this.Office365UserID,
            this.Office365UserPassword,
            this.notesSession,
            this.notesDatabase});
            this.NSfGridView.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnKeystrokeOrF2;
            this.NSfGridView.Location = new System.Drawing.Point(3, 3);
            this.NSfGridView.Name = "NSfGridView";
            this.NSfGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.NSfGridView.ShowEditingIcon = false;
            this.NSfGridView.Size = new System.Drawing.Size(525, 204);
            this.NSfGridView.TabIndex = 3;
            this.NSfGridView.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.NSfGridView_CellContentClick);
            this.NSfGridView.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.NSfGridView_CellEndEdit);
            this.NSfGridView.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler(this.NSfGridView_CellFormatting);
            this.NSfGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.NSfGridView_CellPainting);
            this.NSfGridView.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.NSfGridView_EditingControlShowing);
            // 
            // colNsfName
            // 
            this.colNsfName.HeaderText = "NSF Path";
            this.colNsfName.ReadOnly = true;
            this.colNsfName.Width = 260;
            // 
            // colMailboxName
            // 
            this.colMailboxName.HeaderText = "Mailbox Name";
            this.colMailboxName.Width = 260;
            // 
            // Office365UserID
            // 
            this.Office365UserID.HeaderText = "MS Exchange Mailbox ID";
            this.Office365UserID.Width = 400;
            // 
            // Office365UserPassword
            // 
            this.Office365UserPassword.HeaderText = "Mailbox Password";
            this.Office365UserPassword.Width = 170;
            // 
            // notesSession
            // 
            this.notesSession.HeaderText = "IBMSession";
            this.notesSession.Name = "notesSession";
            this.notesSession.Visible = false;
            // 
            // notesDatabase
            // 
            this.notesDatabase.HeaderText = "IBMDatabase";
            this.notesDatabase.Name = "notesDatabase";
            this.notesDatabase.Visible = false;
            // 
            // NsfContextMenu
            // 
            this.NsfContextMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.viewToolStripMenuItem});
            this.NsfContextMenu.Name = "NsfContextMenu";
            this.NsfContextMenu.Size = new System.Drawing.Size(100, 26);
            // 
            // viewToolStripMenuItem
            // 
            this.viewToolStripMenuItem.Name = "viewToolStripMenuItem";
            this.viewToolStripMenuItem.Size = new System.Drawing.Size(99, 22);
            this.viewToolStripMenuItem.Text = "View";
            this.viewToolStripMenuItem.Click += new System.EventHandler(this.View_NsfContextMenu_Click);
            // 
            // BulkMigrationUsrCntrl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this.mainTable);
            this.Name = "BulkMigrationUsrCntrl";
            this.Size = new System.Drawing.Size(720, 350);
            this.Load += new System.EventHandler(this.BulkMigrationUsrCntrl_Load);
            this.mainTable.ResumeLayout(false);
            this.pnlBulkMigrationHeading.ResumeLayout(false);
            this.pnlBulkMigrationHeading.PerformLayout();
            this.pnlSelectNsfFiles.ResumeLayout(false);
            this.pnlSelectNsfFiles.PerformLayout();
            this.pnlAction.ResumeLayout(false);
            this.tblInnerView.ResumeLayout(false);
            this.pnlInnerLeft.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.NSfGridView)).EndInit();
            this.NsfContextMenu.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel mainTable;
        private System.Windows.Forms.Panel pnlBulkMigrationHeading;
        private System.Windows.Forms.Label lblBulkMigrationHeader;
        private System.Windows.Forms.Panel pnlSelectNsfFiles;
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.FolderBrowserDialog selectDestinationFolder;
        private System.ComponentModel.BackgroundWorker loadNSFThread;
        private System.Windows.Forms.OpenFileDialog openNsfFileDialog;
        private System.Windows.Forms.FolderBrowserDialog NSFFolderBrowserDialog;
        public System.Windows.Forms.ImageList imageList;
        public System.Windows.Forms.Panel pnlAction;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnPrevious;
        private System.Windows.Forms.Button ExportToPst_btn;
        private System.Windows.Forms.TableLayoutPanel tblInnerView;
        private System.Windows.Forms.Panel pnlInnerLeft;
        private System.Windows.Forms.Panel pnlInnerRight;
        private System.Windows.Forms.Button AddNsf_btn;
        private System.Windows.Forms.Button AddFolder_btn;
        private System.Windows.Forms.Button Remove_btn;
        internal System.Windows.Forms.DataGridView NSfGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNsfName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMailboxName;
        private System.Windows.Forms.DataGridViewTextBoxColumn Office365UserID;
        private System.Windows.Forms.DataGridViewTextBoxColumn Office365UserPassword;
        private System.Windows.Forms.DataGridViewTextBoxColumn notesSession;
        private System.Windows.Forms.DataGridViewTextBoxColumn notesDatabase;
        internal System.Windows.Forms.ContextMenuStrip NsfContextMenu;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
    }
}
