/*
 * An already cancelled token gives a completed task at once; a live token's task stays pending
 * until Cancel.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Hosting.Internal.Utils;
using Xunit;

namespace Hosting.Tests
{
    public class TaskUtilsTests
    {
        [Fact]
        public async Task WaitForCancellationToken_CompletesOnceTheTokenIsCancelled()
        {
            Assert.True(TaskUtils.WaitForCancellationToken(new CancellationToken(true)).IsCompleted);

            using (var source = new CancellationTokenSource())
            {
                var wait = TaskUtils.WaitForCancellationToken(source.Token);
                Assert.False(wait.IsCompleted);
                source.Cancel();
                // The timeout makes a task that never completes fail the test instead of hanging
                // it.
                await wait.WaitAsync(TimeSpan.FromSeconds(10));
            }
        }
    }
}
