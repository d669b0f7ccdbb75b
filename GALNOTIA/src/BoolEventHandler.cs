/*
 * Declares an assembly-internal callback carrying a single bool, connectionSts.
 */
namespace GALNOTIA
{
    internal delegate void BoolEventHandler(bool connectionSts);
}
