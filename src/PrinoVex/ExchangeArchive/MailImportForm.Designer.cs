namespace PrinoVex.ExchangeArchive
{
    partial class MailImportForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblSelectMsgFolder = new System.Windows.Forms.Label();
            this.txtMsgFolderPath = new System.Windows.Forms.TextBox();
            this.btnBrowseFolder = new System.Windows.Forms.Button();
            this.lblDestPstPath = new System.Windows.Forms.Label();
            this.txtDestPstPath = new System.Windows.Forms.TextBox();
            this.btnSelectPst = new System.Windows.Forms.Button();
            this.lblMsgFileCnt = new System.Windows.Forms.Label();
            this.lblCountOfMsg = new System.Windows.Forms.Label();
            this.prgbarMailImport = new System.Windows.Forms.ProgressBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.selectDestMsgFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.openPSTFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblSelectMsgFolder
            // 
            this.lblSelectMsgFolder.AutoSize = true;
            this.lblSelectMsgFolder.Location = new System.Drawing.Point(12, 15);
            this.lblSelectMsgFolder.Name = "lblSelectMsgFolder";
            this.lblSelectMsgFolder.Size = new System.Drawing.Size(190, 13);
            this.lblSelectMsgFolder.TabIndex = 0;
            this.lblSelectMsgFolder.Text = "Folder holding the .msg files to import:";
            // 
            // txtMsgFolderPath
            // 
            this.txtMsgFolderPath.BackColor = System.Drawing.Color.White;
            this.txtMsgFolderPath.Location = new System.Drawing.Point(12, 33);
            this.txtMsgFolderPath.Name = "txtMsgFolderPath";
            this.txtMsgFolderPath.ReadOnly = true;
            this.txtMsgFolderPath.Size = new System.Drawing.Size(400, 20);
            this.txtMsgFolderPath.TabIndex = 1;
            // 
            // btnBrowseFolder
            // 
            this.btnBrowseFolder.Location = new System.Drawing.Point(420, 31);
            this.btnBrowseFolder.Name = "btnBrowseFolder";
            this.btnBrowseFolder.Size = new System.Drawing.Size(80, 23);
            this.btnBrowseFolder.TabIndex = 2;
            this.btnBrowseFolder.Text = "Browse...";
            this.btnBrowseFolder.UseVisualStyleBackColor = true;
            this.btnBrowseFolder.Click += new System.EventHandler(this.btnBrowseFolder_Click);
            // 
            // lblDestPstPath
            // 
            this.lblDestPstPath.AutoSize = true;
            this.lblDestPstPath.Location = new System.Drawing.Point(12, 65);
            this.lblDestPstPath.Name = "lblDestPstPath";
            this.lblDestPstPath.Size = new System.Drawing.Size(190, 13);
            this.lblDestPstPath.TabIndex = 3;
            this.lblDestPstPath.Text = "Outlook (.pst) file to import them into:";
            // 
            // txtDestPstPath
            // 
            this.txtDestPstPath.BackColor = System.Drawing.Color.White;
            this.txtDestPstPath.Location = new System.Drawing.Point(12, 83);
            this.txtDestPstPath.Name = "txtDestPstPath";
            this.txtDestPstPath.ReadOnly = true;
            this.txtDestPstPath.Size = new System.Drawing.Size(400, 20);
            this.txtDestPstPath.TabIndex = 4;
            // 
            // btnSelectPst
            // 
            this.btnSelectPst.Location = new System.Drawing.Point(420, 81);
            this.btnSelectPst.Name = "btnSelectPst";
            this.btnSelectPst.Size = new System.Drawing.Size(80, 23);
            this.btnSelectPst.TabIndex = 5;
            this.btnSelectPst.Text = "Browse...";
            this.btnSelectPst.UseVisualStyleBackColor = true;
            this.btnSelectPst.Click += new System.EventHandler(this.btnSelectPst_Click);
            // 
            // lblMsgFileCnt
            // 
            this.lblMsgFileCnt.AutoSize = true;
            this.lblMsgFileCnt.Location = new System.Drawing.Point(12, 120);
            this.lblMsgFileCnt.Name = "lblMsgFileCnt";
            this.lblMsgFileCnt.Size = new System.Drawing.Size(105, 13);
            this.lblMsgFileCnt.TabIndex = 6;
            this.lblMsgFileCnt.Text = "Messages imported:";
            // 
            // lblCountOfMsg
            // 
            this.lblCountOfMsg.AutoSize = true;
            this.lblCountOfMsg.Location = new System.Drawing.Point(140, 120);
            this.lblCountOfMsg.Name = "lblCountOfMsg";
            this.lblCountOfMsg.Size = new System.Drawing.Size(13, 13);
            this.lblCountOfMsg.TabIndex = 7;
            this.lblCountOfMsg.Text = "0";
            // 
            // prgbarMailImport
            // 
            this.prgbarMailImport.Location = new System.Drawing.Point(12, 140);
            this.prgbarMailImport.Name = "prgbarMailImport";
            this.prgbarMailImport.Size = new System.Drawing.Size(488, 20);
            this.prgbarMailImport.TabIndex = 8;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.btnImport);
            this.panel1.Controls.Add(this.btnOk);
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 174);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(514, 40);
            this.panel1.TabIndex = 9;
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(338, 8);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(75, 23);
            this.btnImport.TabIndex = 0;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(338, 8);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 1;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Visible = false;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(425, 8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 2;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // selectDestMsgFolder
            // 
            this.selectDestMsgFolder.Description = "Select the folder that holds the .msg files to import.";
            this.selectDestMsgFolder.ShowNewFolderButton = false;
            // 
            // openPSTFileDialog
            // 
            this.openPSTFileDialog.Title = "Select the Outlook (.pst) file to import into";
            // 
            // MailImportForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(514, 214);
            this.Controls.Add(this.lblSelectMsgFolder);
            this.Controls.Add(this.txtMsgFolderPath);
            this.Controls.Add(this.btnBrowseFolder);
            this.Controls.Add(this.lblDestPstPath);
            this.Controls.Add(this.txtDestPstPath);
            this.Controls.Add(this.btnSelectPst);
            this.Controls.Add(this.lblMsgFileCnt);
            this.Controls.Add(this.lblCountOfMsg);
            this.Controls.Add(this.prgbarMailImport);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MailImportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Import MSG Files";
            this.Load += new System.EventHandler(this.MailImportForm_Load);
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button btnBrowseFolder;
        private System.Windows.Forms.TextBox txtMsgFolderPath;
        private System.Windows.Forms.Label lblSelectMsgFolder;
        private System.Windows.Forms.Label lblDestPstPath;
        private System.Windows.Forms.TextBox txtDestPstPath;
        private System.Windows.Forms.Button btnSelectPst;
        public System.Windows.Forms.FolderBrowserDialog selectDestMsgFolder;
        private System.Windows.Forms.OpenFileDialog openPSTFileDialog;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblMsgFileCnt;
        private System.Windows.Forms.Label lblCountOfMsg;
        private System.Windows.Forms.ProgressBar prgbarMailImport;
        private System.Windows.Forms.Button btnOk;
    }
}
