/*
 * frmMain fields: the platform web-service account (left empty; nothing sets it), the day alerts
 * were last cleared, and the last chart template file chosen.
 */
using System;
using Nevron.UI.WinForm.Controls;

namespace GALNOTIA
{
    public partial class frmMain : NForm
    {
        public static string ClientID = "", ClientPassword = "";
        private string AdminLicenseKey = "";
        private DateTime lastDate;
        private static string templateFileName;
    }
}
