/*
 * Windows API entry points the program calls directly: winmm PlaySound, and the MSG record that
 * user32 PeekMessage fills.
 */
using System;
using System.Runtime.InteropServices;

namespace GALNOTIA
{
    public static class UnmanagedMethods
    {
        public const int SND_FILENAME = 0x00020000;

        [DllImport("winmm.dll", CharSet = CharSet.Auto)]
        public static extern bool PlaySound(string pszSound, int hmod, int fdwSound);
    }

    [StructLayout(LayoutKind.Sequential)]
    public struct MSG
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
