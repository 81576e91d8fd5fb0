/*
 * Lists Remote Desktop sessions on a named machine through the Cassia terminal-services wrapper.
 * Each kept session is copied into a SessionInfo model, and the results are returned as an array.
 * The server is opened, read and closed inside one try block. Any exception therefore ends the
 * scan silently, and whatever was gathered up to that point is returned, possibly an empty array.
 */
using System;
using System.Collections.Generic;
using System.Management;
using Cassia;
using Prisarex.Models.Sessions;

namespace Prisarex.WMI.Sessions
{
    public class SessionInfoOperation
    {
        public static ISessionInfo[] GetSessions(ManagementScope ms, string machine)
        {
            var sessions = new List<ISessionInfo>();

            var manager = new TerminalServicesManager();
            using (var server = manager.GetRemoteServer(machine))
            {
                try
                {
                    server.Open();
                    var serverSessions = server.GetSessions();
                    if (serverSessions != null)
                    {
                        foreach (var session in serverSessions)
                        {
                            // A session is kept if it has a connect time, or if its station name
                            // is "rdp-tcp" in any letter case; only sessions that fail both tests
                            // are skipped.
                            if (session.ConnectTime == null && !session.WindowStationName.ToLower().Equals("rdp-tcp")) continue;
                            // Missing connect and last-input times become DateTime.MinValue rather
                            // than null.
                            var sessionInfo  = new SessionInfo
                            {
                                ClientName = session.ClientName,
                                ConnectionState = session.ConnectionState.ToString(),
                                ConnectTime = session.ConnectTime ?? default(DateTime),
                                DomainName = session.DomainName,
                                IdleTime = session.IdleTime,
                                LastInputTime = session.LastInputTime ?? default(DateTime),
                                SessionId = session.SessionId
                            };
                            if (session.UserAccount != null)
                            {
                                sessionInfo.UserAccount = session.UserAccount.ToString();
                            }
                            sessionInfo.UserName = session.UserName;
                            sessionInfo.WindowStationName = session.WindowStationName;

                            sessions.Add(sessionInfo);
                        }
                    }
                }
                catch
                {
                    // ignored
                }
                finally
                {
                    // Close runs even after a failure, before the using block disposes the server.
                    server.Close();
                }
            }

            return sessions.ToArray();
        }
    }
}
