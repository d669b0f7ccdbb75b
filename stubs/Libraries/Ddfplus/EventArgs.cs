/*
 * Stands in for the two event-argument types of the ddfplus market-data client that GALNOTIA's
 * delegates name (ddfplus.Net.StatusChangeEventArgs, ddfplus.Client.NewTimestampEventArgs); no member is used.
 */
using System;

namespace ddfplus.Net
{
    public class StatusChangeEventArgs : EventArgs { }
}

namespace ddfplus.Client
{
    public class NewTimestampEventArgs : EventArgs { }
}
