/*
 * Declares an assembly-internal factory returning an IProgressVisualizer for given
 * ProgressWorkerParams.
 */
using System.Windows.Forms;

namespace GALNOTIA.AsyncOperations
{
    interface IProgressService
    {
        IProgressVisualizer CreateVisualizer(ProgressWorkerParams workerParams);
    }
}
