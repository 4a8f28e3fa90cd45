/*
 * Blocks the caller for up to the given milliseconds (default 2000) until the task finishes, then
 * returns its result.
 */
using System;
using System.Threading.Tasks;

namespace XAct
{
    public static class TaskExtensions
    {
        public static TResult WaitAndGetResult<TResult>(this Task<TResult> task, int timeOutMilliseconds=2000)
        {
            if (!task.Wait(timeOutMilliseconds))
            {
                // Reached when Wait returns false because the task was still unfinished at the
                // timeout.
                throw new TimeoutException();
            }
            return task.Result;
        }
    }
}
