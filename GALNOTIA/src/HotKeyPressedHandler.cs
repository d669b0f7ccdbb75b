/*
 * Declares the standard sender-plus-arguments handler shape for HotKeyPressedEventArgs.
 */
namespace GALNOTIA
{
    public delegate void HotKeyPressedEventHandler(object sender, HotKeyPressedEventArgs e);
}
