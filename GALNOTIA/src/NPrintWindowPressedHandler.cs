/*
 * Declares another plain sender and EventArgs handler, with no extra payload.
 */
using System;

namespace GALNOTIA
{
    public delegate void PrintWindowPressedEventHandler(object sender, EventArgs e);
}
