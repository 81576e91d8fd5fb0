/*
 * Turns an exception and its chain of inner exceptions into one text, outermost first, each level
 * giving its message and stack trace followed by a blank line; a null exception gives an empty
 * string.
 */
using System;
using System.Text;

namespace Prisarex.Helpers
{
    public static class ExceptionHelper
    {
        public static string ExceptionBuilder(Exception ex)
        {
            var builder = new StringBuilder();

            if (ex != null)
            {
                GetExceptionDetails(ex, ref builder);
            }

            return builder.ToString();
        }

        static void GetExceptionDetails(Exception ex, ref StringBuilder message)
        {
            if (ex == null || message == null) return;

            message.Append(string.Concat("Message: ", ex.Message, System.Environment.NewLine));
            message.Append(string.Concat("StackTrace: ", ex.StackTrace, System.Environment.NewLine));
            message.Append(System.Environment.NewLine);

            if (ex.InnerException != null)
            {
                // Recursion walks the inner chain, so the deepest exception is written last.
                GetExceptionDetails(ex.InnerException, ref message);
            }
        }
    }
}
