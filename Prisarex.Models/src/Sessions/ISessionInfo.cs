/*
 * Describes one session as a bag of settable properties: who is logged on, how they are connected,
 * when key events happened, and raw traffic counts.
 */
using System;

namespace Prisarex.Models.Sessions
{
    public interface ISessionInfo
    {
       int SessionId { get; set; }
       string ProtocolType { get; set; }
       bool IsLocal { get; set; }
       string ClientName { get; set; }
       string DomainName { get; set; }
       string UserName { get; set;}
       string UserAccount { get; set;}
       string WindowStationName { get; set; }
       string ConnectionState { get; set;}
       DateTime LogonTime { get; set; }
       DateTime ConnectTime { get; set; }
       DateTime LastInputTime { get; set; }
       /// <summary>
       /// Nullable, unlike the other times, so a session can carry no disconnect time at all.
       /// </summary>
       DateTime? DisconnectTime { get; set; }
       TimeSpan IdleTime { get; set; }
       /// <summary>
       /// These six counters are uint, so they range from 0 to 4294967295 and can never be
       /// negative.
       /// </summary>
       uint IncomingBytes { get; set; }
       uint OutgoingBytes { get; set; }
       uint IncomingFrames { get; set; }
       uint OutgoingFrames { get; set; }
       uint IncomingCompressedBytes { get; set; }
       uint OutgoingCompressedBytes { get; set; }

    }
}
