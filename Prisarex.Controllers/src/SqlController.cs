/*
 * Runs T-SQL through sqlcmd with SQL authentication and classifies the outcome by searching the
 * upper-cased output text. Database and file names are escaped as bracketed identifiers or N''
 * literals inside the query, and the whole query is then quoted as one command-line argument. It
 * also moves a SQL Server Express instance to a fixed TCP port by editing HKEY_LOCAL_MACHINE and
 * restarting the service through ServiceController.
 */
using Microsoft.Win32;
using System.Text;
using System.Threading;
using static Prisarex.Controllers.Enums;

namespace Prisarex.Controllers
{
    public static class SqlController
    {
        public static bool ProcessQuery(string database, string user, string pass, string query)
        {
            // Server, login, password and query are each passed as one quoted argument, so spaces
            // in any of them are kept.
            var processStr = $"-S {QuoteArgument(database)} -U {QuoteArgument(user)} -P {QuoteArgument(pass)} -Q {QuoteArgument(query)}";
            // This call uses a fixed sqlcmd path, unlike the attach and subscription calls, which
            // rely on sqlcmd.exe being found by name.
            var result = ProcessController.ExecuteProcess(@"c:\Program Files\Microsoft SQL Server\100\Tools\Binn\sqlcmd.exe", processStr);
            // Success means the output contains CHANGED DATABASE CONTEXT; any other output,
            // including an exception message, gives false.
            return result.ToUpper().IndexOf("CHANGED DATABASE CONTEXT", System.StringComparison.Ordinal) != -1;
        }

        public static AttachDatabaseStatus AttachDatabase(string database, string user, string pass, string attachDbName, string attachDbFileName, string attachDbLogFileName)
        {
            var processStr = $"-S {QuoteArgument(database)} -U {QuoteArgument(user)} -P {QuoteArgument(pass)} -Q " + QuoteArgument($"USE [master] CREATE DATABASE [{EscapeIdentifier(attachDbName)}] ON ( FILENAME = N'{EscapeLiteral(attachDbFileName)}' ), ( FILENAME = N'{EscapeLiteral(attachDbLogFileName)}') FOR ATTACH");
            var result = ProcessController.ExecuteProcess("sqlcmd.exe", processStr);
            AttachDatabaseStatus status;
            // The checks run in order: ALREADY EXISTS gives Exists; otherwise output with no MSG
            // text gives Success; else Failure. Empty output therefore counts as Success.
            if (result.ToUpper().IndexOf("ALREADY EXISTS", System.StringComparison.Ordinal) != -1)
            {
                status = AttachDatabaseStatus.Exists;
            }
            else if (result.ToUpper().IndexOf("MSG", System.StringComparison.Ordinal) == -1)
            {
                status = AttachDatabaseStatus.Success;
            }
            else
            {
                status = AttachDatabaseStatus.Failure;
            }
            return status;
        }

        /// <summary>
        /// Returns AttachDatabaseStatus and classifies the output exactly like AttachDatabase. The
        /// literal values are escaped once up front because each is inserted into the query more
        /// than once, and the publisher name also serves as the distributor.
        /// </summary>
        public static AttachDatabaseStatus CreateSubscription(string database, string user, string pass, string publisherName, string publicationName, string publicationDbName, string subscriptionDbName, string hostName)
        {
            AttachDatabaseStatus status;
            publisherName = EscapeLiteral(publisherName);
            publicationName = EscapeLiteral(publicationName);
            publicationDbName = EscapeLiteral(publicationDbName);
            hostName = EscapeLiteral(hostName);
            // The subscription database name goes into USE [...] and is therefore escaped as an
            // identifier, not as a literal.
            var processStr = $"-S {QuoteArgument(database)} -U {QuoteArgument(user)} -P {QuoteArgument(pass)} -Q " + QuoteArgument($"USE [{EscapeIdentifier(subscriptionDbName)}] exec sp_addmergepullsubscription @publisher = N'{publisherName}', @publication = N'{publicationName}', @publisher_db = N'{publicationDbName}', @subscriber_type = N'Local', @subscription_priority = 0, @description = N'', @sync_type = N'Automatic' exec sp_addmergepullsubscription_agent @publisher = N'{publisherName}', @publisher_db = N'{publicationDbName}', @publication = N'{publicationName}', @distributor = N'{publisherName}', @distributor_security_mode = 1, @distributor_login = N'', @distributor_password = N'', @enabled_for_syncmgr = N'True', @frequency_type = 4, @frequency_interval = 1, @frequency_relative_interval = 1, @frequency_recurrence_factor = 0, @frequency_subday = 8, @frequency_subday_interval = 1, @active_start_time_of_day = 0, @active_end_time_of_day = 235959, @active_start_date = 0, @active_end_date = 0, @alt_snapshot_folder = N'', @working_directory = N'', @use_ftp = N'False', @job_login = null, @job_password = null, @publisher_security_mode = 1, @publisher_login = N'', @publisher_password = N'', @use_interactive_resolver = N'False', @dynamic_snapshot_location = N'', @use_web_sync = 0, @hostname = N'{hostName}'");
            var result = ProcessController.ExecuteProcess("sqlcmd.exe", processStr);
            if (result.ToUpper().IndexOf("ALREADY EXISTS", System.StringComparison.Ordinal) != -1)
            {
                status = AttachDatabaseStatus.Exists;
            }
            else if (result.ToUpper().IndexOf("MSG", System.StringComparison.Ordinal) == -1)
            {
                status = AttachDatabaseStatus.Success;
            }
            else
            {
                status = AttachDatabaseStatus.Failure;
            }
            return status;
        }

        /// <summary>
        /// Stops the MSSQL$SQLEXPRESS service first so the port change takes effect at the next
        /// start. regPath is relative to HKEY_LOCAL_MACHINE, and any key that is missing is skipped
        /// without an error.
        /// </summary>
        public static void SetSqlTcpPort(string regPath, string port = "1433")
        {
            ServiceController.StopService("MSSQL$SQLEXPRESS");
            using (var reg = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Microsoft SQL Server\MSSQL10_50.SQLEXPRESS\MSSQLServer\SuperSocketNetLib\Tcp\IPAll", true))
            {
                if (reg != null)
                {
                    // Clearing TcpDynamicPorts stops dynamic port assignment, so only the fixed
                    // TcpPort value applies.
                    reg.SetValue("TcpDynamicPorts", "", RegistryValueKind.String);
                    reg.SetValue("TcpPort", port, RegistryValueKind.String);
                }
            }
            using (var reg2 = Registry.LocalMachine.OpenSubKey($@"{regPath}\SuperSocketNetLib\Tcp", true))
            {
                if (reg2 != null)
                {
                    reg2.SetValue("TcpPort", port, RegistryValueKind.String);
                }
            }
            // Waits two seconds after the registry writes before starting the service again; the
            // start result is not checked.
            Thread.Sleep(2000);
            ServiceController.StartService("MSSQL$SQLEXPRESS");
        }

        private static string EscapeIdentifier(string value)
        {
            // Doubles each closing bracket so the name stays inside [...]: a]b becomes a]]b. Null
            // stays null.
            return value?.Replace("]", "]]");
        }

        private static string EscapeLiteral(string value)
        {
            // Doubles each single quote for use inside N'...': it's becomes it''s. Null stays
            // null.
            return value?.Replace("'", "''");
        }

        /// <summary>
        /// Same quoting as ServiceController.QuoteArgument: backslashes are doubled only before a
        /// quote or at the end. For example, x\"y becomes "x\\\"y".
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
