/*
 * Registers the Hosting assembly with NLog once, then renders layout strings against hand-built
 * log events. One test feeds exception-async a fixed .NET Framework-style trace through an
 * exception's ToString; the other compares format-sequence-id output with the event's own
 * SequenceID.
 */
using System;
using NLog;
using NLog.Layouts;
using Xunit;

namespace Hosting.Tests
{
    /// <summary>
    /// Renders the layout renderers as an application does: the Hosting assembly registered with
    /// NLog, the renderers named in a layout string.
    /// </summary>
    public class LayoutRendererTests
    {
        private static readonly string NL = Environment.NewLine;

        /// <summary>
        /// Holds a state-machine MoveNext frame, an end-of-trace marker, an awaiter frame and a
        /// blank line, which the refined output rewrites or drops.
        /// </summary>
        private static readonly string FrameworkTrace = string.Join(NL,
            "System.InvalidOperationException: boom",
            @"   at My.Service.<LoadAsync>d__3.MoveNext() in C:\src\Service.cs:line 42",
            "--- End of stack trace from previous location where exception was thrown ---",
            "   at System.Runtime.CompilerServices.TaskAwaiter.ThrowForNonSuccess(Task task)",
            "",
            "   at My.Caller.Run()");

        /// <summary>
        /// A static constructor runs before the first test in the class uses it, so the renderer
        /// names resolve in every layout.
        /// </summary>
        static LayoutRendererTests()
        {
            LogManager.Setup().SetupExtensions(e => e.RegisterAssembly("Hosting"));
        }

        private static string Render(string layout, LogEventInfo logEvent)
        {
            return Layout.FromString(layout).Render(logEvent);
        }

        /// <summary>
        /// Stands for an exception thrown on .NET Framework, whose trace has state-machine frames.
        /// </summary>
        private sealed class FrameworkTraceException : Exception
        {
            public override string ToString()
            {
                return FrameworkTrace;
            }
        }

        [Fact]
        public void ExceptionAsync_RefinesAsyncFramesOnlyWhenAsked()
        {
            var logEvent = new LogEventInfo(LogLevel.Error, "test", "failed") { Exception = new FrameworkTraceException() };

            // Refined: the MoveNext frame becomes "async My.Service.LoadAsync(?)" and keeps its
            // file and line, the marker, awaiter and blank lines go, and a newline ends the text.
            Assert.Equal(
                "System.InvalidOperationException: boom" + NL +
                @"   at async My.Service.LoadAsync(?) in C:\src\Service.cs:line 42" + NL +
                "   at My.Caller.Run()" + NL,
                Render("${exception-async:format=tostring:refineAsync=true}", logEvent));
            // Without refineAsync the trace is written unchanged.
            Assert.Equal(FrameworkTrace, Render("${exception-async:format=tostring}", logEvent));
        }

        [Fact]
        public void FormatSequenceId_WritesTheSequenceIdFormattedOrRaw()
        {
            var logEvent = new LogEventInfo(LogLevel.Info, "test", "hello");
            var id = logEvent.SequenceID;

            // D4 pads to four digits, so an id of 7 gives "0007|7".
            Assert.Equal(id.ToString("D4") + "|" + id, Render("${format-sequence-id:D4}|${format-sequence-id}", logEvent));
            // Q is no numeric format string, and nothing is written for it, leaving both spaces of
            // the layout.
            Assert.Equal("a  b", Render("a ${format-sequence-id:Q} b", logEvent));
        }
    }
}
