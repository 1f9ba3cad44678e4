/*
 * Builds a borderless, centred start-up window, kept off the taskbar, with MessageClass's title
 * and company name in white on steel blue.
 */
using System.Windows.Forms;

namespace PrinoVex.ExchangeArchive
{
    /// <summary>
    /// The start-up screen with the product's name, shown while the main window is built.
    /// </summary>
    public class Splash : Form
    {
        private Label lblProduct;
        private Label lblCompany;

        public Splash()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Both labels take their text from MessageClass, so changing those strings changes this
        /// screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblProduct = new System.Windows.Forms.Label();
            this.lblCompany = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // lblProduct
            // 
            this.lblProduct.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold);
            this.lblProduct.ForeColor = System.Drawing.Color.White;
            this.lblProduct.Location = new System.Drawing.Point(20, 60);
            this.lblProduct.Name = "lblProduct";
            this.lblProduct.Size = new System.Drawing.Size(420, 40);
            this.lblProduct.Text = MessageClass.strAppTitle;
            this.lblProduct.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // lblCompany
            // 
            this.lblCompany.ForeColor = System.Drawing.Color.White;
            this.lblCompany.Location = new System.Drawing.Point(20, 110);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(420, 24);
            this.lblCompany.Text = MessageClass.CompanyName;
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // Splash
            // 
            this.BackColor = System.Drawing.Color.SteelBlue;
            this.ClientSize = new System.Drawing.Size(460, 200);
            this.Controls.Add(this.lblProduct);
            this.Controls.Add(this.lblCompany);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Splash";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = MessageClass.strAppTitle;
            this.ResumeLayout(false);
        }
    }
}
