namespace GALNOTIA
{
    using System;
    using System.Media;
    using System.Windows.Forms;
    using System.Web;
    using System.Net.Mail;

    using Nevron.UI.WinForm.Controls;
    using Nevron.UI.WinForm.Docking;

    public partial class frmMain : NForm
    {
        private void nStatusBar1_DoubleClick(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (exitConfirmed && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
