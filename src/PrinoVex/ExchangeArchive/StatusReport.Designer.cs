namespace PrinoVex.ExchangeArchive
{
    partial class StatusReport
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
            this.tblStatus = new System.Windows.Forms.TableLayoutPanel();
            this.lblCurrent = new System.Windows.Forms.Label();
            this.grdvwCurrent = new System.Windows.Forms.DataGridView();
            this.lblComplete = new System.Windows.Forms.Label();
            this.grdvwComplete = new System.Windows.Forms.DataGridView();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.btnOk = new System.Windows.Forms.Button();
            this.tblStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwCurrent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwComplete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // tblStatus
            // 
            this.tblStatus.ColumnCount = 1;
            this.tblStatus.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tblStatus.Controls.Add(this.lblCurrent, 0, 0);
            this.tblStatus.Controls.Add(this.grdvwCurrent, 0, 1);
            this.tblStatus.Controls.Add(this.lblComplete, 0, 2);
            this.tblStatus.Controls.Add(this.grdvwComplete, 0, 3);
            this.tblStatus.Controls.Add(this.dataGridView1, 0, 4);
            this.tblStatus.Controls.Add(this.btnOk, 0, 5);
            this.tblStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblStatus.Name = "tblStatus";
            this.tblStatus.RowCount = 6;
            this.tblStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 22F));
            this.tblStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tblStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
            this.tblStatus.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 34F));
            this.tblStatus.TabIndex = 0;
            // 
            // lblCurrent
            // 
            this.lblCurrent.AutoSize = true;
            this.lblCurrent.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.lblCurrent.Name = "lblCurrent";
            this.lblCurrent.Text = "Migration in progress";
            // 
            // grdvwCurrent
            // 
            this.grdvwCurrent.AllowUserToAddRows = false;
            this.grdvwCurrent.AllowUserToDeleteRows = false;
            this.grdvwCurrent.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdvwCurrent.BackgroundColor = System.Drawing.Color.White;
            this.grdvwCurrent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdvwCurrent.Name = "grdvwCurrent";
            this.grdvwCurrent.ReadOnly = true;
            this.grdvwCurrent.RowHeadersVisible = false;
            this.grdvwCurrent.TabIndex = 1;
            // 
            // lblComplete
            // 
            this.lblComplete.AutoSize = true;
            this.lblComplete.Font = new System.Drawing.Font("Times New Roman", 11F, System.Drawing.FontStyle.Bold);
            this.lblComplete.Name = "lblComplete";
            this.lblComplete.Text = "Completed";
            // 
            // grdvwComplete
            // 
            this.grdvwComplete.AllowUserToAddRows = false;
            this.grdvwComplete.AllowUserToDeleteRows = false;
            this.grdvwComplete.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grdvwComplete.BackgroundColor = System.Drawing.Color.White;
            this.grdvwComplete.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdvwComplete.Name = "grdvwComplete";
            this.grdvwComplete.ReadOnly = true;
            this.grdvwComplete.RowHeadersVisible = false;
            this.grdvwComplete.TabIndex = 2;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.ReadOnly = true;
            this.dataGridView1.TabIndex = 3;
            this.dataGridView1.Visible = false;
            // 
            // btnOk
            // 
            this.btnOk.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.btnOk.Enabled = false;
            this.btnOk.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnOk.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(63, 22);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // StatusReport
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(242)))), ((int)(((byte)(250)))));
            this.ClientSize = new System.Drawing.Size(720, 420);
            this.Controls.Add(this.tblStatus);
            this.MinimizeBox = false;
            this.Name = "StatusReport";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Migration Status";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.StatusReport_FormClosing);
            this.tblStatus.ResumeLayout(false);
            this.tblStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwCurrent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.grdvwComplete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tblStatus;
        private System.Windows.Forms.Label lblCurrent;
        private System.Windows.Forms.Label lblComplete;
        public System.Windows.Forms.DataGridView grdvwCurrent;
        public System.Windows.Forms.DataGridView grdvwComplete;
        public System.Windows.Forms.DataGridView dataGridView1;
        public System.Windows.Forms.Button btnOk;
    }
}
