namespace PrinoVex.ExchangeArchive
{
    partial class ViewReportFrm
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.tblReport = new System.Windows.Forms.TableLayoutPanel();
            this.lblReport = new System.Windows.Forms.Label();
            this.grdReport = new System.Windows.Forms.DataGridView();
            this.lblErrorFiles = new System.Windows.Forms.Label();
            this.lstErrorFiles = new System.Windows.Forms.ListBox();
            this.txtErrorFile = new System.Windows.Forms.TextBox();
            this.btnClose = new System.Windows.Forms.Button();
            this.tblReport.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReport)).BeginInit();
            this.SuspendLayout();
            // 
            // tblReport
            // 
            this.tblReport.ColumnCount = 1;
            this.tblReport.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblReport.Controls.Add(this.lblReport, 0, 0);
            this.tblReport.Controls.Add(this.grdReport, 0, 1);
            this.tblReport.Controls.Add(this.lblErrorFiles, 0, 2);
            this.tblReport.Controls.Add(this.lstErrorFiles, 0, 3);
            this.tblReport.Controls.Add(this.txtErrorFile, 0, 4);
            this.tblReport.Controls.Add(this.btnClose, 0, 5);
            this.tblReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblReport.Name = "tblReport";
            this.tblReport.RowCount = 6;
            this.tblReport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblReport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
            this.tblReport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblReport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 60F));
            this.tblReport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
            this.tblReport.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tblReport.TabIndex = 0;
            // 
            // lblReport
            // 
            this.lblReport.AutoSize = true;
            this.lblReport.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.lblReport.Name = "lblReport";
            this.lblReport.Text = "Migrations run";
            // 
            // grdReport
            // 
            this.grdReport.AllowUserToAddRows = false;
            this.grdReport.AllowUserToDeleteRows = false;
            this.grdReport.BackgroundColor = System.Drawing.Color.White;
            this.grdReport.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdReport.Name = "grdReport";
            this.grdReport.ReadOnly = true;
            this.grdReport.RowHeadersVisible = false;
            this.grdReport.TabIndex = 1;
            // 
            // lblErrorFiles
            // 
            this.lblErrorFiles.AutoSize = true;
            this.lblErrorFiles.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.lblErrorFiles.Name = "lblErrorFiles";
            this.lblErrorFiles.Text = "Unmigrated items";
            // 
            // lstErrorFiles
            // 
            this.lstErrorFiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lstErrorFiles.Name = "lstErrorFiles";
            this.lstErrorFiles.TabIndex = 2;
            this.lstErrorFiles.SelectedIndexChanged += new System.EventHandler(this.lstErrorFiles_SelectedIndexChanged);
            // 
            // txtErrorFile
            // 
            this.txtErrorFile.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtErrorFile.Multiline = true;
            this.txtErrorFile.Name = "txtErrorFile";
            this.txtErrorFile.ReadOnly = true;
            this.txtErrorFile.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtErrorFile.TabIndex = 3;
            this.txtErrorFile.WordWrap = false;
            // 
            // btnClose
            // 
            this.btnClose.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnClose.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(63, 22);
            this.btnClose.TabIndex = 4;
            this.btnClose.Text = "Close";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // ViewReportFrm
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.ClientSize = new System.Drawing.Size(760, 460);
            this.Controls.Add(this.tblReport);
            this.MinimizeBox = false;
            this.Name = "ViewReportFrm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Migration Report";
            this.Load += new System.EventHandler(this.ViewReportFrm_Load);
            this.tblReport.ResumeLayout(false);
            this.tblReport.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdReport)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblReport;
        private System.Windows.Forms.Label lblReport;
        internal System.Windows.Forms.DataGridView grdReport;
        private System.Windows.Forms.Label lblErrorFiles;
        internal System.Windows.Forms.ListBox lstErrorFiles;
        private System.Windows.Forms.TextBox txtErrorFile;
        private System.Windows.Forms.Button btnClose;
    }
}
