/*
 * Entry point: sets the broker's client variables (client.ini names the servers), shows the login
 * window, then the splash on its own thread while the main window loads.
 */
using System;
using System.Windows.Forms;

namespace GALNOTIA
{
    internal static class Program
    {
        [STAThread]
        private static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Global.SetClientVariables(args.Length > 0 ? args[0] : "telritra");
            using (var login = new Zenberix.frmDataZenberixLogin(true))
            {
                if (login.ShowDialog() != DialogResult.OK)
                    return;
            }
            SplashScreenHelper.Show();
            Application.Run(new frmMain());
        }
    }
}
