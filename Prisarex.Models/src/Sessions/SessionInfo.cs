/*
 * Serializable description of one session: user and client identity, connection state, logon,
 * connect and last-input times, idle time, and byte and frame counters.
 */
using System;
using System.Runtime.Serialization;

namespace Prisarex.Models.Sessions
{
	[DataContract]
	public class SessionInfo : ISessionInfo
	{
		[DataMember]
		public int SessionId { get; set; }

		[DataMember]
		public string ProtocolType { get; set; }

		[DataMember]
		public bool IsLocal { get; set; }

		[DataMember]
		public string ClientName { get; set; }

		[DataMember]
		public string DomainName { get; set; }

		[DataMember]
		public string UserName { get; set; }

		[DataMember]
		public string UserAccount { get; set; }

		[DataMember]
		public string WindowStationName { get; set; }

		[DataMember]
		public string ConnectionState { get; set; }

		[DataMember]
		public DateTime LogonTime { get; set; }

		[DataMember]
		public DateTime ConnectTime { get; set; }

		[DataMember]
		public DateTime LastInputTime { get; set; }

		/// <summary>
		/// Only DisconnectTime is nullable, so a session that never disconnected can leave it null.
		/// The other DateTime fields default to DateTime.MinValue when unset.
		/// </summary>
		[DataMember]
		public DateTime? DisconnectTime { get; set; }

		[DataMember]
		public TimeSpan IdleTime { get; set; }

		[DataMember]
		public uint IncomingBytes { get; set; }

		[DataMember]
		public uint OutgoingBytes { get; set; }

		[DataMember]
		public uint IncomingFrames { get; set; }

		[DataMember]
		public uint OutgoingFrames { get; set; }

		[DataMember]
		public uint IncomingCompressedBytes { get; set; }

		[DataMember]
		public uint OutgoingCompressedBytes { get; set; }
	}
}
