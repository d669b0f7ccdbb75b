/*
 * Gates the user behind a disclosure: the proceed button closes the form only once the
 * confirmation box is ticked, and otherwise shows the red alert, which ticking the box hides
 * again. The link label and the link text box both open the same web page through the shell. Key
 * handling swallows Enter and marks Alt+F4 as handled.
 */
using System;
using System.Windows.Forms;

namespace GALNOTIA.Forms
{
    public partial class frmRiskDiscPopUp : Nevron.UI.WinForm.Controls.NForm
    {
        private void lblSource_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.sebi.gov.in/reports-and-statistics/research/jan-2023/study-analysis-of-profit-and-loss-of-individual-traders-dealing-in-equity-fando-segment_67525.html");
        }

        private void btnProceed_Click(object sender, EventArgs e)
        {
            if(chkBxConfirm.Checked)
            {
                lblAlert.Hide();
                this.Close();
            }
            else
            {
                lblAlert.Show();
            }
        }

        private void chkBxConfirm_CheckedChanged(object sender, EventArgs e)
        {
            // Unchecking does nothing, so the alert comes back only on the next proceed click.
            if(chkBxConfirm.Checked)
            {
                lblAlert.Hide();
            }
        }

        private void txtboxLink_Click(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://www.sebi.gov.in/reports-and-statistics/research/jan-2023/study-analysis-of-profit-and-loss-of-individual-traders-dealing-in-equity-fando-segment_67525.html");
        }
        
        private void frmRisk_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Enter))
            {
                // Suppressing the key press as well keeps Enter from also raising a KeyPress
                // event.
                e.SuppressKeyPress = true;
                e.Handled = true;    // prevent windows from 'going on alert'
            }

            if (e.Alt && e.KeyCode.Equals(Keys.F4))
                e.Handled = true; 
        }
    }
}
