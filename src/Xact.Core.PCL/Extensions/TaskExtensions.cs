using System.Threading.Tasks;

namespace XAct
{
    public static class TaskExtensions
    {
        public static TResult WaitAndGetResult<TResult>(this Task<TResult> task, int timeOutMilliseconds=2000)
        {
            task.Wait(timeOutMilliseconds);
            return task.Result;
        }
    }
}
