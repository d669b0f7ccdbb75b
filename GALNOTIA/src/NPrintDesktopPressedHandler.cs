/*
 * Declares a handler with the plain sender and EventArgs shape, carrying no extra data.
 */
using System;

namespace GALNOTIA
{
    public delegate void PrintDesktopPressedEventHandler(object sender, EventArgs e);
}
