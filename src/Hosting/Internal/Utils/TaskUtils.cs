/*
 * Task helpers: a no-op extension that discards a task, and a wait that completes once a token is
 * cancelled.
 */
using System;
using System.Threading;
using System.Threading.Tasks;


namespace Hosting.Internal.Utils
{
    public static class TaskUtils
    {
        public static void Forget(this Task t)
        {
        }

        public static async Task WaitForCancellationToken(CancellationToken token)
        {
            if (token.IsCancellationRequested) { return; }

            // The loop repeats hour-long delays and exits only when cancellation makes a delay
            // throw TaskCanceledException.
            while (true)
            {
                try
                {
                    await Task.Delay(TimeSpan.FromHours(1), token);
                }
                catch(TaskCanceledException)
                {
                    break;
                }
            }
        }
    }
}
