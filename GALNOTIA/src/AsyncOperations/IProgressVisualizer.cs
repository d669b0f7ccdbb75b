/*
 * Declares what a progress display offers: title and action text, an InitProgress range,
 * ReportProgress, Complete, and a pollable CancelRequested; order isn't enforced.
 */
using System.Windows.Forms;

using Nevron.UI;
using Nevron.UI.WinForm.Controls;
using Nevron.UI.WinForm.Docking;

namespace GALNOTIA.AsyncOperations
{
    public interface IProgressVisualizer
    {
        bool CancelRequested { get; }

        void SetProgressTitle(string text);
        void SetProgressAction(string text);
        void InitProgress(int min, int max);
        void ReportProgress(int current);
        void Complete();
    }
}
