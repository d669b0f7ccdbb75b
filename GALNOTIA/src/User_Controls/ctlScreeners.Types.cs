/*
 * Defines a Win32 MSG layout inside the screeners control and a record that pairs an API name with
 * a response name for screener data.
 */
using System;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;
using System.Runtime.InteropServices;
using Newtonsoft.Json;
using GALNOTIA.DataFeed;
using GALNOTIA.Forms;

namespace GALNOTIA.User_Controls
{
    public partial class ctlScreeners : UserControl
    {

        [StructLayout(LayoutKind.Sequential)]
        private struct MSG
        {
            public IntPtr hwnd;
            public int message;
            public IntPtr wParam;
            public IntPtr lParam;
            public int time;
            public int pt_x;
            public int pt_y;
        }
    }

    /// <summary>
    /// A plain data holder with two public string fields and no behaviour; callers set ApiName and
    /// ResponseName directly.
    /// </summary>
    public class ScreenersDataStructure
    {
        public string ApiName;
        public string ResponseName;
    }
}
