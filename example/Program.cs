/*
 * Validates a name and secret from the command line, logs a greeting with the secret masked, then
 * runs an async chain that always throws, so the failure is logged with its exception. Usage
 * errors return 1 before anything is logged; otherwise NLog is shut down and 0 is returned, even
 * when loading failed.
 */
using System;
using System.Threading.Tasks;
using Hosting.Internal.Utils;
using NLog;

namespace Example
{
    /// <summary>
    /// Does the host's part for the layout renderers: NLog reads NLog.config, which registers the
    /// Hosting assembly and names both renderers in its console layout.
    /// </summary>
    internal static class Program
    {
        private static readonly Logger Log = LogManager.GetCurrentClassLogger();

        private static async Task<int> Main(string[] args)
        {
            var name = args.Length > 0 ? args[0] : null;
            var secret = args.Length > 1 ? args[1] : null;
            // A null argument fails here too, because ArgumentNullException is an
            // ArgumentException.
            try
            {
                Guard.NotNullOrWhiteSpace(name, "NAME");
                Guard.NotNullOrWhiteSpace(secret, "SECRET");
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                Console.Error.WriteLine("Usage: dotnet run --project example -- NAME SECRET");
                return 1;
            }

            Log.Info("Hello {0}, your secret is {1}", name, secret.Mask());
            try
            {
                await LoadAsync();
            }
            catch (Exception e)
            {
                Log.Error(e, "Loading failed");
            }

            // Flushes and closes the NLog targets; the usage-error path returns without reaching
            // it.
            LogManager.Shutdown();
            return 0;
        }

        private static async Task LoadAsync()
        {
            await ReadAsync();
        }

        private static async Task ReadAsync()
        {
            // The throw happens after an await resumes, not synchronously in the caller.
            await Task.Yield();
            throw new InvalidOperationException("Nothing to read");
        }
    }
}
