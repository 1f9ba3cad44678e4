/*
 * Collects three strings for a caller that shows the form and then reads its public fields. The
 * strings are filled only by OK, and m_bCancelForm ends true on every other way out. OK sets
 * DialogResult before Close, which lets the FormClosing handler tell an OK close from the rest.
 * Enter and Esc reach the OK and Cancel buttons through AcceptButton and CancelButton.
 */
using System;
using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// Asks for the mail-store details by hand when ExchangeDtlsForm could not find the mail store:
    /// the home MDB and home MTA distinguished names and the Exchange home server name.
    /// OK copies the three boxes into the public fields; Cancel or the close box sets m_bCancelForm.
    /// </summary>
    public class MaiboxDtlsFrm : Form
    {
        /// <summary>
        /// Starts false, so a caller that reads it before the form closes sees no cancel.
        /// </summary>
        public bool m_bCancelForm = false;
        /// <summary>
        /// This field and the next two stay null unless OK was clicked.
        /// </summary>
        public string m_strHomeMDBPath;
        public string m_strHomeMTAPath;
        public string m_strMSExchHomeServerName;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label lblInfo;
        private System.Windows.Forms.Label lblHomeMDBPath;
        private System.Windows.Forms.TextBox txtHomeMDBPath;
        private System.Windows.Forms.Label lblHomeMTAPath;
        private System.Windows.Forms.TextBox txtHomeMTAPath;
        private System.Windows.Forms.Label lblHomeServerName;
        private System.Windows.Forms.TextBox txtHomeServerName;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;

        public MaiboxDtlsFrm()
        {
            InitializeComponent();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Copied exactly as typed, with no trimming or checks, so empty boxes give empty
            // strings.
            m_strHomeMDBPath = txtHomeMDBPath.Text;
            m_strHomeMTAPath = txtHomeMTAPath.Text;
            m_strMSExchHomeServerName = txtHomeServerName.Text;
            m_bCancelForm = false;
            // Must come before Close so that FormClosing sees OK and keeps m_bCancelForm false.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_bCancelForm = true;
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        /// <summary>
        /// Also runs after btnCancel_Click, where the flag is already true, so setting it again
        /// changes nothing.
        /// </summary>
        private void MaiboxDtlsFrm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing the window any way other than OK counts as Cancel.
            if (this.DialogResult != DialogResult.OK)
            {
                m_bCancelForm = true;
            }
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
            this.lblInfo = new System.Windows.Forms.Label();
            this.lblHomeMDBPath = new System.Windows.Forms.Label();
            this.txtHomeMDBPath = new System.Windows.Forms.TextBox();
            this.lblHomeMTAPath = new System.Windows.Forms.Label();
            this.txtHomeMTAPath = new System.Windows.Forms.TextBox();
            this.lblHomeServerName = new System.Windows.Forms.Label();
            this.txtHomeServerName = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblInfo
            // 
            this.lblInfo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(128)))));
            this.lblInfo.Location = new System.Drawing.Point(12, 9);
            this.lblInfo.Name = "lblInfo";
            this.lblInfo.Size = new System.Drawing.Size(500, 30);
            this.lblInfo.TabIndex = 0;
            this.lblInfo.Text = "The mail store was not found. Enter the distinguished names of the mail store (homeMDB) and " +
    "of the message transfer agent (homeMTA), and the Exchange home server name.";
            // 
            // lblHomeMDBPath
            // 
            this.lblHomeMDBPath.Location = new System.Drawing.Point(12, 53);
            this.lblHomeMDBPath.Name = "lblHomeMDBPath";
            this.lblHomeMDBPath.Size = new System.Drawing.Size(160, 16);
            this.lblHomeMDBPath.TabIndex = 1;
            this.lblHomeMDBPath.Text = "Home MDB path:";
            // 
            // txtHomeMDBPath
            // 
            this.txtHomeMDBPath.Location = new System.Drawing.Point(177, 50);
            this.txtHomeMDBPath.Name = "txtHomeMDBPath";
            this.txtHomeMDBPath.Size = new System.Drawing.Size(335, 20);
            this.txtHomeMDBPath.TabIndex = 2;
            // 
            // lblHomeMTAPath
            // 
            this.lblHomeMTAPath.Location = new System.Drawing.Point(12, 81);
            this.lblHomeMTAPath.Name = "lblHomeMTAPath";
            this.lblHomeMTAPath.Size = new System.Drawing.Size(160, 16);
            this.lblHomeMTAPath.TabIndex = 3;
            this.lblHomeMTAPath.Text = "Home MTA path:";
            // 
            // txtHomeMTAPath
            // 
            this.txtHomeMTAPath.Location = new System.Drawing.Point(177, 78);
            this.txtHomeMTAPath.Name = "txtHomeMTAPath";
            this.txtHomeMTAPath.Size = new System.Drawing.Size(335, 20);
            this.txtHomeMTAPath.TabIndex = 4;
            // 
            // lblHomeServerName
            // 
            this.lblHomeServerName.Location = new System.Drawing.Point(12, 109);
            this.lblHomeServerName.Name = "lblHomeServerName";
            this.lblHomeServerName.Size = new System.Drawing.Size(160, 16);
            this.lblHomeServerName.TabIndex = 5;
            this.lblHomeServerName.Text = "Exchange home server name:";
            // 
            // txtHomeServerName
            // 
            this.txtHomeServerName.Location = new System.Drawing.Point(177, 106);
            this.txtHomeServerName.Name = "txtHomeServerName";
            this.txtHomeServerName.Size = new System.Drawing.Size(335, 20);
            this.txtHomeServerName.TabIndex = 6;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(356, 142);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 7;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(437, 142);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // MaiboxDtlsFrm
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(524, 177);
            this.Controls.Add(this.lblInfo);
            this.Controls.Add(this.lblHomeMDBPath);
            this.Controls.Add(this.txtHomeMDBPath);
            this.Controls.Add(this.lblHomeMTAPath);
            this.Controls.Add(this.txtHomeMTAPath);
            this.Controls.Add(this.lblHomeServerName);
            this.Controls.Add(this.txtHomeServerName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MaiboxDtlsFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Mail Store Details";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MaiboxDtlsFrm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
