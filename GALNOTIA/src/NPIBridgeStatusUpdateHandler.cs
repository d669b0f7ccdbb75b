/*
 * Declares a callback that receives one PiBridgeAccessType value, such as MOCK.
 */
namespace GALNOTIA
{
    public delegate void PiBridgeStatusComplete(PiBridgeAccessType bridgeSts);
}
