using System;
using System.Globalization;
using System.Text;

namespace LANRONIX.Device
{
    /// <summary>
    /// What the error log records about an exception: its type, message, source and stack trace,
    /// and the program and system it happened on.
    /// </summary>
    internal class ExceptionInformation
    {
        readonly Exception _exception;

        public ExceptionInformation(Exception exception)
        {
            _exception = exception;
        }

        public override string ToString()
        {
            var text = new StringBuilder();
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "Type: {0}", _exception.GetType().FullName));
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "Message: {0}", _exception.Message));
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "Source: {0}", _exception.Source));
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "Version: {0}", typeof(ExceptionInformation).Assembly.GetName().Version));
            text.AppendLine(string.Format(CultureInfo.InvariantCulture, "System: {0}, CLR {1}", Environment.OSVersion, Environment.Version));
            text.AppendLine("Stack trace:");
            text.Append(_exception.StackTrace);
            return text.ToString();
        }
    }
}
