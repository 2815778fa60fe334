using System.Text;
using NLog;
using NLog.Config;
using NLog.LayoutRenderers;

namespace Hosting.Internal.Logging.NLog.LayoutRenderers
{
    /// <summary>
    /// A SequenceID LayoutRenderer with the ability to format the integer.
    /// </summary>
    /// <example>${format-sequence-id} ${format-sequence-id:N0}</example>
    [ThreadAgnostic]
    [LayoutRenderer("format-sequence-id")]
    public class FormattedSequenceIdLayoutRenderer : LayoutRenderer
    {
        /// <summary>
        /// A .NET Standard Numeric Format
        /// Docs: http://msdn.microsoft.com/en-AU/library/dwhawy9k(v=VS.100).aspx
        /// </summary>
        [DefaultParameter]
        public string Format { get; set; }

        /// <inheritdoc />
        protected override void Append(StringBuilder builder, LogEventInfo logEvent)
        {
            // Null or blank format writes the raw number, since ToString with such a format would
            // give the same "G" output anyway.
            if (string.IsNullOrWhiteSpace(Format))
            {
                builder.Append(logEvent.SequenceID);

                return;
            }

            // An invalid format string throws FormatException here.
            builder.Append(logEvent.SequenceID.ToString(Format));
        }
    }
}
