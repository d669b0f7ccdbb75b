/*
 * Runs actions through an AsyncOperation, i.e. on the thread (synchronization context) that
 * created the operation: Post queues the action, Send waits for it.
 */
using System;
using System.ComponentModel;

namespace GALNOTIA
{
    public static class AsyncHelper
    {
        public static AsyncOperation CreateOperation()
        {
            return AsyncOperationManager.CreateOperation(null);
        }

        public static void Post(AsyncOperation operation, Action action)
        {
            operation.Post(state => action(), null);
        }

        public static void Send(AsyncOperation operation, Action action)
        {
            operation.SynchronizationContext.Send(state => action(), null);
        }
    }
}
