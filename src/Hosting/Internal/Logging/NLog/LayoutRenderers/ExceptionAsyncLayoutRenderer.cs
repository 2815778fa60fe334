/*
 * Renders an exception as text for NLog. When RefineAsync is on, it rewrites the exception's
 * ToString output so async state-machine frames read as their calling methods, and it drops
 * awaiter lines and rethrow-marker lines. If that rewrite throws, it falls back to the base
 * rendering.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using NLog.Common;
using NLog.Config;
using NLog.LayoutRenderers;

namespace Hosting.Internal.Logging.NLog.LayoutRenderers
{
    /// <summary>
    /// Exception as a string with async stacktrace resolved.
    /// </summary>
    [ThreadAgnostic]
    [LayoutRenderer("exception-async")]
    public sealed class ExceptionAsyncLayoutRenderer : ExceptionLayoutRenderer
    {
        /// <summary>
        /// Matches frames like "   at Ns.Type.&lt;DoWork&gt;d__3.MoveNext()", capturing the leading
        /// "   at", the type path "Ns.Type" and the method name "DoWork".
        /// </summary>
        private static readonly Regex MethodAsyncCallPattern =
            new Regex(@"(\s+at)\s(.+)\.\<{1}(.+)\>{1}.+\.MoveNext\(\)", RegexOptions.IgnoreCase | RegexOptions.Compiled);

        /// <summary>
        /// The example frame becomes "   at async Ns.Type.DoWork(?)"; "(?)" stands in because the
        /// frame gives no parameters.
        /// </summary>
        private const string MethodAsyncCallReplacement = "$1 async $2.$3(?)";

        /// <summary>
        /// If True Renders Async Exceptions as the sync methods that initiated the calls.
        /// </summary>
        [DefaultValue(false)]
        public bool RefineAsync { get; set; }

        /// <inheritdoc />
        protected override void AppendToString(StringBuilder sb, Exception ex)
        {
            if (!RefineAsync)
            {
                base.AppendToString(sb, ex);
                return;
            }

            try
            {
                sb.Append(RefineAsyncStackTrace(ex));
            }
            catch (Exception e)
            {
                // The failure is logged internally and the event still gets the unrefined
                // exception text.
                InternalLogger.Error(e, "Failed to refine async exception trace.");
                base.AppendToString(sb, ex);
            }
        }

        private string RefineAsyncStackTrace(Exception ex)
        {
            var sb = new StringBuilder();

            // Lines are split on the environment newline with empty ones removed, and each kept
            // line is matched on its own.
            var stackTraceLines = ex.ToString()
                .Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)
                .Where(l => !l.Contains("System.Runtime.CompilerServices.TaskAwaiter"))
                .Where(l => !l.Contains("End of stack trace from previous location where exception was thrown"));
            foreach (var stackTraceLine in stackTraceLines)
            {
                // AppendLine ends every line, the last included, with a newline.
                sb.AppendLine(MethodAsyncCallPattern.Replace(stackTraceLine, MethodAsyncCallReplacement));
            }

            return sb.ToString();
        }
    }
}
