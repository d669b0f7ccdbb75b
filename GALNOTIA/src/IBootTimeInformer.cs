/*
 * Declares a contract for setting a status text and toggling visibility, with no return values.
 */
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;

namespace GALNOTIA
{
    public interface IBootTimeInformer
    {
        void SetStatus(string text);
        void SetVisible(bool visible);
    }
}
