/*
 * Declares a handler that receives one AlertDetails and no sender object.
 */
using GALNOTIA.DataFeed;

namespace GALNOTIA
{
    public delegate void AlertGeneratedEventHandler(AlertDetails alert);
}
