/*
 * A named keyboard shortcut and the event arguments that report which one was pressed.
 */
using System;
using System.Windows.Forms;

namespace GALNOTIA
{
    public class HotKeyPressedEventArgs : EventArgs
    {
        public Forms.Shortcut HotKey { get; set; }
    }
}

namespace GALNOTIA.Forms
{
    public class Shortcut
    {
        public string Name { get; set; }
        public Keys Keys { get; set; }
    }
}
