using System;
using System.Threading.Tasks;

namespace Alrinor.Spider.BusinessCenter.Utils
{
    /// <summary>
    /// Runs an asynchronous operation from synchronous code and waits for it.
    /// </summary>
    public static class AsyncHelpers
    {
        public static void RunSync(Func<Task> task)
        {
            Task.Run(task).GetAwaiter().GetResult();
        }
    }
}
