/*
 * Manages Windows services by running sc.exe through ProcessController and searching its
 * upper-cased output for fixed words to decide success. Every service name, path and account is
 * quoted with QuoteArgument so spaces and quotes survive command-line parsing. RemoveService first
 * stops the service and pauses one second before deleting it.
 */
using System.Security;
using System.Text;
using System.Threading;
using static Prisarex.Controllers.Enums;
using static Prisarex.Helpers.StringHelper;

namespace Prisarex.Controllers
{
    public static class ServiceController
    {
        public static ServiceStateChangeStatus StartService(string serviceName)
        {
            var result = ProcessController.ExecuteProcess("sc", $"start {QuoteArgument(serviceName)}");
            // sc prints the service TYPE line, which contains WIN32_OWN_PROCESS, only when the
            // request was accepted.
            return result.ToUpper().IndexOf("WIN32_OWN_PROCESS", System.StringComparison.Ordinal) != -1 ? ServiceStateChangeStatus.Success : ServiceStateChangeStatus.Failure;
        }

        public static ServiceStateChangeStatus StopService(string serviceName)
        {
            // Success uses the same test as StartService: the output must contain
            // WIN32_OWN_PROCESS.
            var result = ProcessController.ExecuteProcess("sc", $"stop {QuoteArgument(serviceName)}");
            return result.ToUpper().IndexOf("WIN32_OWN_PROCESS", System.StringComparison.Ordinal) != -1 ? ServiceStateChangeStatus.Success : ServiceStateChangeStatus.Failure;
        }

        public static ServiceCreationStatus CreateService(string serviceName, string description, string fullFilePath, string name, bool isAuto = true, string user = "", SecureString password = null)
        {
            // sc expects each option written as "name=" followed by a space and the value. The
            // start mode is auto when isAuto is true and demand otherwise.
            var processStr = $"create {QuoteArgument(serviceName)} binpath= {QuoteArgument(fullFilePath)} DisplayName= {QuoteArgument(name)} type= own error= ignore start= " + (isAuto ? "auto" : "demand");
            if (!string.IsNullOrEmpty(user))
            {
                // The account and password are added only when a user is given; the password is
                // converted to plain text and passed on the command line.
                processStr = processStr + $" obj= {QuoteArgument(user)} password= " + QuoteArgument(SecureStringToString(password));
            }

            var result = ProcessController.ExecuteProcess("sc", processStr);
            ServiceCreationStatus status;
            if (result.ToUpper().IndexOf("SUCCESS", System.StringComparison.Ordinal) != -1)
            {
                status = ServiceCreationStatus.Success;
                // The description is set only after creation succeeds, and its result is not
                // checked.
                ProcessController.ExecuteProcess("sc", $"description {QuoteArgument(serviceName)} {QuoteArgument(description)}");
            }
            else
            {
                status = ServiceCreationStatus.Failure;
            }
            return status;
        }

        public static ServiceStateChangeStatus RemoveService(string serviceName)
        {
            // The stop result is ignored, so removal still goes ahead if the service was already
            // stopped.
            StopService(serviceName);
            Thread.Sleep(1000);
            
            var result = ProcessController.ExecuteProcess("sc", $"delete {QuoteArgument(serviceName)}");
            // A service that "does not exist" also counts as removed, so repeated calls return
            // Success.
            return result.ToUpper().IndexOf("SUCCESS", System.StringComparison.Ordinal) != -1 || result.ToUpper().IndexOf("DOES NOT EXIST", System.StringComparison.Ordinal) != -1 ? ServiceStateChangeStatus.Success : ServiceStateChangeStatus.Failure;
        }

        public static bool IsServiceRunning(string serviceName)
        {
            var result = ProcessController.ExecuteProcess("sc", $"query {QuoteArgument(serviceName)}");
            // True if RUNNING appears anywhere in the query output, in any case.
            return result.ToUpper().IndexOf("RUNNING", System.StringComparison.Ordinal) != -1;
        }

        /// <summary>
        /// Wraps a value in double quotes for Windows argument parsing: backslashes are doubled
        /// only before a quote or at the end, and quotes are escaped. Example: C:\a b\ becomes
        /// "C:\a b\\"; a"b becomes "a\"b". Null is treated as empty and gives "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var sb = new StringBuilder("\"");
            int backslashes = 0;
            foreach (char c in value ?? "")
            {
                if (c == '\\') { backslashes++; continue; }
                sb.Append('\\', c == '"' ? backslashes * 2 + 1 : backslashes);
                sb.Append(c);
                backslashes = 0;
            }
            sb.Append('\\', backslashes * 2).Append('"');
            return sb.ToString();
        }
    }
}
