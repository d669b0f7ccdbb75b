/*
 * Parameters handed to IProgressService.CreateVisualizer; no caller reads a member of it.
 */
namespace GALNOTIA.AsyncOperations
{
    public class ProgressWorkerParams
    {
    }
}
