/*
 * Each of the two link labels raises its own event, which carries the clicked label's text in a
 * LinkEventArgs. The host window decides what to do, so the page itself opens nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PrinoVex.UIFramework
{
    /// <summary>
    /// Tells which link of a page was followed.
    /// </summary>
    public class LinkEventArgs : EventArgs
    {
        public string Link { get; private set; }

        public LinkEventArgs(string link)
        {
            Link = link;
        }
    }

    public delegate void LinkEventHandler(object sender, LinkEventArgs e);

    /// <summary>
    /// The welcome page of the main window: a short introduction with a link that starts the migration wizard
    /// and a link that opens the help.
    /// </summary>
    public class WelCome : UserControl
    {
        public event LinkEventHandler SendProductLinkEvent;
        public event LinkEventHandler SendHelpLinkEvent;

        private Label lblHeading;
        private Label lblIntro;
        private LinkLabel lnkProduct;
        private LinkLabel lnkHelp;

        public WelCome()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Controls sit at fixed pixel positions rather than in a layout panel, so resizing the
        /// page leaves them where they are.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblHeading = new System.Windows.Forms.Label();
            this.lblIntro = new System.Windows.Forms.Label();
            this.lnkProduct = new System.Windows.Forms.LinkLabel();
            this.lnkHelp = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // lblHeading
            // 
            this.lblHeading.AutoSize = true;
            this.lblHeading.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Bold);
            this.lblHeading.Location = new System.Drawing.Point(24, 24);
            this.lblHeading.Name = "lblHeading";
            this.lblHeading.Text = "Welcome";
            // 
            // lblIntro
            // 
            this.lblIntro.Location = new System.Drawing.Point(26, 64);
            this.lblIntro.Name = "lblIntro";
            this.lblIntro.Size = new System.Drawing.Size(600, 60);
            this.lblIntro.Text = "Move Lotus Notes NSF files and Domino server mailboxes into Outlook PST files, an Exchange server or Exchange Online (Office 365).";
            // 
            // lnkProduct
            // 
            this.lnkProduct.AutoSize = true;
            this.lnkProduct.Location = new System.Drawing.Point(26, 136);
            this.lnkProduct.Name = "lnkProduct";
            this.lnkProduct.TabIndex = 0;
            this.lnkProduct.TabStop = true;
            this.lnkProduct.Text = "Start a migration";
            this.lnkProduct.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkProduct_LinkClicked);
            // 
            // lnkHelp
            // 
            this.lnkHelp.AutoSize = true;
            this.lnkHelp.Location = new System.Drawing.Point(26, 166);
            this.lnkHelp.Name = "lnkHelp";
            this.lnkHelp.TabIndex = 1;
            this.lnkHelp.TabStop = true;
            this.lnkHelp.Text = "Help";
            this.lnkHelp.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkHelp_LinkClicked);
            // 
            // WelCome
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblHeading);
            this.Controls.Add(this.lblIntro);
            this.Controls.Add(this.lnkProduct);
            this.Controls.Add(this.lnkHelp);
            this.Name = "WelCome";
            this.Size = new System.Drawing.Size(800, 450);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void lnkProduct_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // With no subscriber a click does nothing. Handlers receive the label text, so editing
            // that text changes what they are given.
            if (SendProductLinkEvent != null)
            {
                SendProductLinkEvent(this, new LinkEventArgs(lnkProduct.Text));
            }
        }

        private void lnkHelp_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (SendHelpLinkEvent != null)
            {
                SendHelpLinkEvent(this, new LinkEventArgs(lnkHelp.Text));
            }
        }
    }
}
