/*
 * Shows agent install and update choices, enabling only the options for which the caller passed
 * text. On Continue, it empties the shared deploy or update address list for each option left
 * unchecked.
 */
using System;
using System.Windows.Forms;

namespace IPScanner
{
    public partial class FrmInstallUpdate : Form
    {
        public FrmInstallUpdate(string txtInstall, string txtUpdate)
        {
            InitializeComponent();
            // A null or empty description means nothing is available for that operation, so its
            // checkbox is disabled and can never be ticked, which keeps its list cleared on
            // Continue.
            if (String.IsNullOrEmpty(txtInstall))
            {
                lblInstall.Text = "No resources are available for RMM Agent installation";
                cbInstall.Enabled = false;
            }
            else lblInstall.Text = txtInstall;

            if (String.IsNullOrEmpty(txtUpdate))
            {
                lblUpdate.Text = "No resources are available for RMM Agent update";
                cbUpdate.Enabled = false;
            }
            else lblUpdate.Text = txtUpdate;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void btnProceed_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            // Each unchecked option's shared list in Declarations is emptied, so code reading
            // lstDeployIP or lstUpdateIP after an OK result finds only the chosen operations'
            // entries.
            if (!cbInstall.Checked) Declarations.lstDeployIP.Clear();
            if (!cbUpdate.Checked) Declarations.lstUpdateIP.Clear();
            Close();
        }

        private void cbInstall_CheckedChanged(object sender, EventArgs e)
        {
            // Continue stays enabled while at least one box is checked; the designer starts it
            // disabled.
            if (cbInstall.Checked) btnProceed.Enabled = true;
            else
            {
                if (!cbInstall.Checked && !cbUpdate.Checked) btnProceed.Enabled = false;
            }
        }

        private void cbUpdate_CheckedChanged(object sender, EventArgs e)
        {
            if (cbUpdate.Checked) btnProceed.Enabled = true;
            else
            {
                if (!cbInstall.Checked && !cbUpdate.Checked) btnProceed.Enabled = false;
            }
        }
    }
}
