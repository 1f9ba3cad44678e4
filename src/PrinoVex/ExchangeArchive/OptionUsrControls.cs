/*
 * Runs the route-choice step of a migration wizard inside the main form's body panel. On Next, the
 * checked radio button becomes a route key. NSF routes go to a bulk migration control, which is
 * either the main form's existing one reused or a new one. Domino routes go to a Domino logon
 * control, whose three events lead on to a filled bulk grid, back to a fresh copy of this step, or
 * to closing the main form. The route key and the main form are the state these handlers share,
 * and every handler logs exceptions rather than rethrowing them.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.IO;
using PrinoVex;
using log4net;

namespace PrinoVex.ExchangeArchive
{
    public partial class OptionUsrControls : UserControl
    {
        /// <summary>
        /// Host form: each step is swapped into its pnlMainBody, and Cancel closes it.
        /// </summary>
        private MainForm m_objMainForm;
        /// <summary>
        /// Demo flag handed on to every bulk migration and logon control this step creates.
        /// </summary>
        private bool m_bIsDemoVersion;
        /// <summary>
        /// Route key set by btnNext_Click or by the data-table handler, and passed to whichever
        /// step is built next.
        /// </summary>
        private string m_strOptionSelected;
        /// <summary>
        /// Shared static logger; each catch block writes the exception message and stack trace
        /// here.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("OptionUsrControls");
        private IContainer components;
        private Panel pnlheadingPanel;
        private Label label1;
        private Panel panel1;
        private Label lblTipForNsfToExchange;
        private RadioButton rbtnNsfToExchange;
        private Label lblTipForDominoToExchange;
        private Label lblTipForDominoToPST;
        private Label lblTipForNsfToPst;
        private RadioButton rbtnDominoToExchange;
        private RadioButton rbtnDominoToOffice365;
        private RadioButton rbtnNsfToPst;
        private TableLayoutPanel tableLayoutPanel1;
        private Panel pnlAction;
        private Button btnCancel;
        private Button btnNext;
        private Label lblTipForNsfToExchangeOnline;
        private RadioButton rbtnNsfToExchangeOnline;

        public OptionUsrControls(MainForm p_objMainForm, bool p_bIsDemo, string p_strOptionSel)
        {
            InitializeComponent();
            m_objMainForm = p_objMainForm;
            m_bIsDemoVersion = p_bIsDemo;
            // Preselects the Exchange Online route, so the step opens with one route already
            // chosen.
            rbtnNsfToExchangeOnline.Checked = true;
        }

        private void btnNext_Click(object sender, EventArgs e)
        {
            try
            {
                // Turns off the mail form's migration toolbar button before the panel contents
                // change.
                MessageClass.objMailForm.toolStrpMigrationBtn.Enabled = false;
                // NSF-source routes; the order of checks picks Pst first, then Exchange Online,
                // else on-premises Exchange.
                if (rbtnNsfToPst.Checked || rbtnNsfToExchange.Checked || rbtnNsfToExchangeOnline.Checked)
                {
                    if (rbtnNsfToPst.Checked)
                    {
                        m_strOptionSelected = "NsfToPst";
                    }
                    else if (rbtnNsfToExchangeOnline.Checked)
                    {
                        m_strOptionSelected = "NsfToExchangeOnline";
                    }
                    else
                    {
                        m_strOptionSelected = "NsfToExchange";
                    }
                    // The panel is cleared before the next step is built, so an exception below
                    // leaves it empty, with only a log entry.
                    m_objMainForm.pnlMainBody.Controls.Clear();
                    BulkMigrationUsrCntrl m_objBulkMigrationUsrCntrl;
                    // The Exchange Online route skips the marker-file check and goes straight to
                    // the reuse-or-create choice.
                    if (m_strOptionSelected.ToUpper() != "NSFTOEXCHANGEONLINE")
                    {
                        // When MaintainBulkData.lnf exists beside the executable, the two-argument
                        // constructor is used, which takes no demo flag.
                        if (File.Exists(Path.Combine(Application.StartupPath, "MaintainBulkData.lnf")))
                        {
                            m_objBulkMigrationUsrCntrl = new BulkMigrationUsrCntrl(m_objMainForm, m_strOptionSelected);
                        }
                        else
                        {
                            // Reuses the main form's bulk control, keeping its grid contents,
                            // unless its first column header reads "MAILBOX NAME"
                            // case-insensitively; e.g. a header "Mailbox Name" becomes "MAILBOX
                            // NAME", so a new control is built instead.
                            if (m_objMainForm.m_bulkMigrationUsrCntrl != null && m_objMainForm.m_bulkMigrationUsrCntrl.NSfGridView.Columns[0].HeaderText.ToUpper() != "MAILBOX NAME")
                            {
                                m_objMainForm.pnlMainBody.Controls.Add(m_objMainForm.m_bulkMigrationUsrCntrl);
                            }
                            else
                            {
                                // Fresh bulk control, filled to the panel, used when none exists
                                // or the existing grid has the mailbox layout.
                                m_objBulkMigrationUsrCntrl = new BulkMigrationUsrCntrl(m_objMainForm, m_bIsDemoVersion, m_strOptionSelected);
                                m_objBulkMigrationUsrCntrl.Dock = DockStyle.Fill;
                                m_objMainForm.pnlMainBody.Controls.Add(m_objBulkMigrationUsrCntrl);
                            }
                        }
                    }
                    else
                    {
                        if (m_objMainForm.m_bulkMigrationUsrCntrl != null && m_objMainForm.m_bulkMigrationUsrCntrl.NSfGridView.Columns[0].HeaderText.ToUpper() != "MAILBOX NAME")
                        {
                            m_objMainForm.pnlMainBody.Controls.Add(m_objMainForm.m_bulkMigrationUsrCntrl);
                        }
                        else
                        {
                            m_objBulkMigrationUsrCntrl = new BulkMigrationUsrCntrl(m_objMainForm, m_bIsDemoVersion, m_strOptionSelected);
                            m_objBulkMigrationUsrCntrl.Dock = DockStyle.Fill;
                            m_objMainForm.pnlMainBody.Controls.Add(m_objBulkMigrationUsrCntrl);
                        }
                    }
                }
                else if (rbtnDominoToOffice365.Checked || rbtnDominoToExchange.Checked)
                {
                    // Office 365 maps to the key "DominoToExchangeOnline"; otherwise the key is
                    // "DominoToExchange".
                    m_strOptionSelected = rbtnDominoToExchange.Checked ? "DominoToExchange" : "DominoToExchangeOnline";
                    DominoReader.LogonUserControl m_objLogonUsrCntrl = null;
                    m_objLogonUsrCntrl = new DominoReader.LogonUserControl(m_bIsDemoVersion, m_strOptionSelected, MessageClass.CompanyName, MessageClass.strAppTitle);
                    m_objLogonUsrCntrl.Dock = DockStyle.Fill;
                    // The three handlers are attached before the control is shown, so grid data,
                    // Previous and Cancel all come back to this class.
                    m_objLogonUsrCntrl.GetDataTableEvent += new DominoReader.LogonUserControl.GetDataTable(objLogonUsrCntrl_GetDataTableEvent);
                    m_objLogonUsrCntrl.AddPreviousButtonHandlerEvent += new DominoReader.LogonUserControl.AddPreviousButtonHandler(objLogonUsrCntrl_AddPreviousButtonHandlerEvent);
                    m_objLogonUsrCntrl.AddCancelButtonHandlerEvent += new DominoReader.LogonUserControl.AddCancelButtonHandler(objLogonUsrCntrl_AddCancelButtonHandlerEvent);
                    m_objMainForm.pnlMainBody.Controls.Clear();
                    m_objMainForm.pnlMainBody.Controls.Add(m_objLogonUsrCntrl);
                    if (m_objLogonUsrCntrl != null)
                    {
                        // Keeps a reference to the logon step on the main form.
                        m_objMainForm.m_LogonUserControl = m_objLogonUsrCntrl;
                    }
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OptionControls class : btnNext_Click() : " + ex.Message);
                m_objLogFile.Error("StackTrace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Cancel pressed on the Domino logon step closes the whole main form.
        /// </summary>
        void objLogonUsrCntrl_AddCancelButtonHandlerEvent()
        {
            try
            {
                m_objMainForm.Close();
            }
            catch (Exception e)
            {
                m_objLogFile.Error("OptionControls class : objLogonUsrCntrl_AddCancelButtonHandlerEvent() : " + e.Message);
                m_objLogFile.Error("StackTrace : " + e.StackTrace);
            }
        }

        /// <summary>
        /// Previous rebuilds a new options step instead of reshowing this instance, and its
        /// constructor resets the choice to the Exchange Online radio button.
        /// </summary>
        void objLogonUsrCntrl_AddPreviousButtonHandlerEvent()
        {
            try
            {
                m_objMainForm.pnlMainBody.Controls.Clear();
                OptionUsrControls m_objOptionsUsrCntrl = new OptionUsrControls(m_objMainForm, m_bIsDemoVersion, m_strOptionSelected);
                m_objOptionsUsrCntrl.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Add(m_objOptionsUsrCntrl);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OptionControls class : objLogonUsrCntrl_AddPreviousButtonHandlerEvent() : " + ex.Message);
                m_objLogFile.Error("OptionControls class : objLogonUsrCntrl_AddPreviousButtonHandlerEvent() : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Receives the table the logon step produced and shows it in a new bulk migration grid.
        /// </summary>
        void objLogonUsrCntrl_GetDataTableEvent(System.Data.DataTable dataTable)
        {
            try
            {
                // The key is set to DominoToExchangeOnline here, whichever Domino radio button led
                // to the logon step.
                m_strOptionSelected = "DominoToExchangeOnline";
                BulkMigrationUsrCntrl m_objBulkMigrationUsrCntrl = new BulkMigrationUsrCntrl(m_objMainForm, m_bIsDemoVersion, m_strOptionSelected);
                // The grid is filled before the panel is cleared, so if construction or filling
                // throws, the logon step stays on screen.
                m_objBulkMigrationUsrCntrl.UpdateNSfDataGrid(dataTable);
                m_objBulkMigrationUsrCntrl.Dock = DockStyle.Fill;
                m_objMainForm.pnlMainBody.Controls.Clear();
                m_objMainForm.pnlMainBody.Controls.Add(m_objBulkMigrationUsrCntrl);
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OptionControls class : objLogonUsrCntrl_GetDataTableEvent() :  On " + ex.Message);
                m_objLogFile.Error("OptionControls class : objLogonUsrCntrl_GetDataTableEvent() :  On " + ex.StackTrace);
            }
        }

        private void rbtnBulkMigration_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbtnNsfToExchange_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbtnDominoToPst_CheckedChanged(object sender, EventArgs e)
        {
        }

        private void rbtnDominoToExchange_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Cancel on this step closes the main form, ending the wizard.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                m_objMainForm.Close();
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("OptionControls class : btnCancel_Click() : " + ex.Message);
                m_objLogFile.Error("StackTrace : " + ex.StackTrace);
            }
        }

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets the
        /// base class release the control's own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
