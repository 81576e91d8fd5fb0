/*
 * Holds fixed English text for the session view: short descriptions of session and machine
 * actions, then tooltip wording for per-process and Remote Desktop session performance counters.
 * Every member is a public const string, so each value is copied into referencing code at compile
 * time, and a wording change needs those callers rebuilt. The class keeps no state and runs no
 * code; consumers read a text by member name. Counter tooltips mostly come in Input, Output and
 * Total families that describe each direction of the session stream and both together.
 */
using System.Linq;

namespace WindowsDashboard.Assets.Constants
{
    /// <summary>
    /// Static, so no instance is ever made; action texts come first, and the counter tooltips after
    /// them run largely alphabetically by counter name.
    /// </summary>
    public static class SessionConstants
    {
        /// <summary>
        /// The action descriptions from here through Isolate have no Tooltip suffix, which sets
        /// them apart from the counter texts that follow.
        /// </summary>
        public const string SendMessage = "Sends a message to the active session. This will be visible on the desktop to the active user.";

        /// <summary>
        /// Contrasts with Logoff below: per this wording, disconnecting leaves the session running
        /// until it is logged off, unless Terminal Service settings override that.
        /// </summary>
        public const string Disconnect = "Disconnectes from the current session. Unless overridden in the Terminal Service Settings, the session will remain active until it has been Logged Off.";

        public const string Logoff = "Logs out of the current session.";

        /// <summary>
        /// Shutdown and Restart describe machine-wide actions, so they reach every session on the
        /// target and not only the selected one.
        /// </summary>
        public const string Shutdown = "Shuts down the target machine.";

        public const string Restart = "Restarts the target machine.";

        /// <summary>
        /// Per this wording, a reboot lifts the isolation, which ties this action to Restart above.
        /// </summary>
        public const string Isolate = "Logs off all session except the current one until the target machine has been rebooted..";

        /// <summary>
        /// Like ThreadCountTooltip, this describes a total across running processes, whereas the
        /// page, percent, pool and byte tooltips further down describe a single process.
        /// </summary>
        public const string HandleCountTooltip = "Total number of open handles associated with running processes.";

        /// <summary>
        /// The Incoming and Outgoing members describe RDP bytes and frames; the Input and Output
        /// members around them describe protocol counters for the same two directions.
        /// </summary>
        public const string IncomingBytesTooltip = "Uncompressed Remote Desktop Protocol (RDP) data from the client to the server.";

        /// <summary>
        /// Pairs with IncomingBytesTooltip; comparing the compressed and uncompressed counts is
        /// what a compression ratio expresses.
        /// </summary>
        public const string IncomingCompressedBytesTooltip = "Compressed RDP data from the client to the server.";

        /// <summary>
        /// Counts from the moment the client connected, so the figure starts over with each new
        /// connection.
        /// </summary>
        public const string IncomingFramesTooltip = "The number of frames of RDP data sent from the client to the server since the client connected.";

        /// <summary>
        /// The four InputAsync texts mirror the OutputAsync and TotalAsync ones: frame error,
        /// overflow, overrun and parity each appear in all three families.
        /// </summary>
        public const string InputAsyncFrameErrorTooltip = "Number of input async framing errors. These can be caused by a noisy transmission line. Using a smaller packet size may help in some cases.";

        public const string InputAsyncOverflowTooltip = "Number of input async overflow errors. These can be caused by a lack of buffer space available on the host.";

        public const string InputAsyncOverrunTooltip = "Number of input async overrun errors. These can be caused by the baud rate being faster than the computer can handle, or by a non-16550 serial line being used. Overruns can also occur if too many high speed serial lines are active at one time for the processor's power.";

        public const string InputAsyncParityErrorTooltip = "Number of input async parity errors. These can be caused by a noisy transmission line.";

        /// <summary>
        /// The input byte, compressed-byte and compression-ratio texts form a set, with matching
        /// Output and Total sets further down.
        /// </summary>
        public const string InputBytesTooltip = "Number of bytes input on this session, including all protocol overhead.";

        public const string InputCompressedBytesTooltip = "Number of bytes input after compression. This number compared with the TotalBytes input is the compression ratio.";

        public const string InputCompressionRatioTooltip = "Compression ratio of the server input data stream.";

        /// <summary>
        /// Covers error kinds as a whole; the async and transport error texts name narrower
        /// categories of the same input.
        /// </summary>
        public const string InputErrorsTooltip = "Number of input errors of all types. Some examples of input errors are lost acknowledgements (ACKs), badly formed packets, and so on.";

        /// <summary>
        /// Client-side view; OutputTimeoutsTooltip gives the host-side view and
        /// TotalTimeoutsTooltip gives both.
        /// </summary>
        public const string InputTimeoutsTooltip = "Total number of time outs on the communication line, as seen from the client side of the connection. These are typically the result of a noisy line. On some high latency networks, this could be the result of the protocol time out being too short. Increasing the protocol time out on these types of lines improves performance by reducing needless re-transmissions.";

        public const string InputTransportErrorsTooltip = "Number of Terminal Services transport-level errors on input.";

        /// <summary>
        /// Client-side count, matched by the server-side OutputWaitForOutBufTooltip and the
        /// combined TotalWaitForOutBufTooltip.
        /// </summary>
        public const string InputWaitForOutBufTooltip = "Number of times that a wait for an available send buffer was done by the protocols on the client side of the connection.";

        /// <summary>
        /// Server-to-client counterpart of IncomingFramesTooltip; TotalFramesTooltip covers both
        /// directions.
        /// </summary>
        public const string OutgoingFramesTooltip = "The number of frames of RDP data sent from the server to the client since the client connected.";

        /// <summary>
        /// Start of the four OutputAsync texts that match the InputAsync set above.
        /// </summary>
        public const string OutputAsyncFrameErrorTooltip = "Number of output async framing errors. This could be caused by a hardware or line problem.";

        public const string OutputAsyncOverflowTooltip = "Number of async overflow errors produced.";

        public const string OutputAsyncOverrunTooltip = "Number of async overrun errors produced.";

        public const string OutputAsyncParityErrorTooltip = "Number of async parity errors produced.";

        /// <summary>
        /// Uses the Output prefix yet pairs with IncomingBytesTooltip as its server-to-client side;
        /// OutgoingCompressedBytesTooltip follows as the compressed form.
        /// </summary>
        public const string OutputBytesTooltip = "Uncompressed RDP data from the server to the client.";

        public const string OutgoingCompressedBytesTooltip = "Compressed RDP data from the server to the client.";

        /// <summary>
        /// The protocol-level compressed count for output, separate from
        /// OutgoingCompressedBytesTooltip just above, which describes RDP data.
        /// </summary>
        public const string OutputCompressedBytesTooltip = "Number of bytes produced after compression. This number compared with the TotalBytes value is the compression ratio.";

        public const string OutputCompressionRatioTooltip = "Compression ratio of the server output data stream.";

        public const string OutputErrorsTooltip = "Number of output errors of all types. Some example output errors are lost acknowledgements (ACKs), badly formed packets, and so on.";

        public const string OutputTimeoutsTooltip = "Total number of time outs on the communication line from the host side of the connection. These are typically the result of a noisy line. On some high latency networks, this could be the result of the protocol time out being too short. Increasing the protocol time out on these types of lines improves performance by reducing needless re-transmissions.";

        public const string OutputTransportErrorsTooltip = "Number of Terminal Services transport-level errors produced.";

        public const string OutputWaitForOutBufTooltip = "Number of times that a wait for an available send buffer was done by the protocol on the server side of the connection.";

        /// <summary>
        /// Describes a rate per second, unlike the cumulative session counters above.
        /// </summary>
        public const string PageFaultsPerSecTooltip = "Rate at which page faults occur in the threads executing in this process. A page fault occurs when a thread refers to a virtual memory page that is not in its working set in main memory. This can cause the page not to be fetched from disk if it is on the standby list and hence already in main memory, or if it is in use by another process with which the page is shared.";

        /// <summary>
        /// Per-process memory tooltips follow: page file, pool, private, virtual and working-set
        /// bytes.
        /// </summary>
        public const string PageFileBytesTooltip = "Current number of bytes this process has used in the paging file(s). Paging files are used to store pages of memory used by the process that are not contained in other files. Paging files are shared by all processes, and lack of space in paging files can prevent other processes from allocating memory.";

        /// <summary>
        /// The \n\n sequences mark blank-line breaks that split the text into two paragraphs
        /// wherever the tooltip shows newlines.
        /// </summary>
        public const string PercentPrivilegedTimeTooltip = "Percentage of elapsed time that the threads of the process have spent executing code in privileged mode. When an- operating system service is called, the service often runs in privileged mode to gain access to system-private data. Such data is protected from access by threads executing in user mode. Calls to the system can be explicit or implicit, such as page faults or longerrupts. \n\nThe operating system uses process boundaries for subsystem protection in addition to the traditional protection of user and privileged modes. These subsystem processes provide additional protection. Therefore, some work done by the operating system on behalf of your application might appear in other subsystem processes in addition to the privileged time in your process.";

        /// <summary>
        /// Ends with the same closing paragraph as PercentPrivilegedTimeTooltip, so a wording
        /// change there usually belongs here too.
        /// </summary>
        public const string PercentUserTimeTooltip = "Percentage of elapsed time that this process's threads have spent executing code in user mode. Applications, environment subsystems and longegral subsystems execute in user mode. Code executing in user mode cannot damage the longegrity of the operating system executive, kernel, and device drivers. \n\nThe operating system uses process boundaries for subsystem protection in addition to the traditional protection of user and privileged modes. These subsystem processes provide additional protection. Therefore, some work done by the operating system on behalf of your application might appear in other subsystem processes in addition to the privileged time in your process.";

        public const string PercentProcessorTimeTooltip = "Percentage of elapsed time that all of the threads of this process used the processor to execute instructions. An instruction is the basic unit of execution in a computer, a thread is the object that executes instructions, and a process is the object created when a program is run. \n\nCode executed to handle some hardware longerrupts and trap conditions are included in this count. ";

        /// <summary>
        /// The text stresses a last observed value, so the figure shown is a snapshot and not an
        /// average.
        /// </summary>
        public const string PoolNonpagedBytesTooltip = "Number of bytes in the nonpaged pool, an area of system memory (physical memory used by the operating system) for objects that cannot be written to disk, but must remain in physical memory as long as they are allocated. This property displays the last observed value only; it is not an average.";

        public const string PoolPagedBytesTooltip = "Current number of bytes this process has allocated that cannot be shared with other processes.";

        /// <summary>
        /// Current number of bytes this process has allocated that cannot be shared with other processes.
        /// </summary>
        public const string PrivateBytesTooltip = "Current number of bytes this process has allocated that cannot be shared with other processes.";

        /// <summary>
        /// A total across running processes, like HandleCountTooltip.
        /// </summary>
        public const string ThreadCountTooltip = "Total number of open threads associated with running processes.";

        /// <summary>
        /// The Total members from here through TotalWaitForOutBufTooltip combine both directions;
        /// each has Input and Output counterparts above, except TotalFramesTooltip, which pairs
        /// with the Incoming and Outgoing frame texts.
        /// </summary>
        public const string TotalAsyncFrameErrorTooltip = "Total number of async framing errors. These can be caused by a noisy transmission line. Using a smaller packet size may help in some cases.";

        public const string TotalAsyncOverflowTooltip = "Total number of async overflow errors. These can be caused by a lack of buffer space available on the host.";

        public const string TotalAsyncOverrunTooltip = "Total number of async overrun errors. These can be caused by the baud rate being faster than the computer can handle, or a non-16550 serial line is used. Overruns can also occur if too many high speed serial lines are active at one time for the processor's power.";

        public const string TotalAsyncParityErrorTooltip = "Total number of async parity errors. These can be caused by a noisy transmission line.";

        public const string TotalBytesTooltip = "Number of bytes input after compression. This number compared with the TotalBytes input is the compression ratio.";

        public const string TotalCompressedBytesTooltip = "Total number of bytes after compression. This number compared with the TotalBytes value is the compression ratio.";

        public const string TotalCompressionRatioTooltip = "Total compression ratio of the server data stream.";

        public const string TotalErrorsTooltip = "Total number of errors of all types. Some example errors are lost acknowledgements (ACKs), badly formed packets, and so on.";

        /// <summary>
        /// Like IncomingFramesTooltip and OutgoingFramesTooltip, it counts from the time the client
        /// connected.
        /// </summary>
        public const string TotalFramesTooltip = "The total number of frames of RDP data sent between the client and the server since the client connected.";

        public const string TotalTimeoutsTooltip = "Total number of time outs on the communication line from both the host and client sides of the connection. These are typically the result of a noisy line. On some high latency networks, this could be the result of the protocol time out being too short. Increasing the protocol time out on these types of lines improves performance by reducing needless re-transmissions.";

        public const string TotalTransportErrorsTooltip = "Total number of Terminal Services transport-level errors.";

        public const string TotalWaitForOutBufTooltip = "Number of times that a wait for an available send buffer was done by the protocols on both the server and client sides of the connection.";

        /// <summary>
        /// Per this wording, address-space size need not match the resident bytes in
        /// WorkingSetTooltip or the paging use in PageFileBytesTooltip.
        /// </summary>
        public const string VirtualBytesTooltip = "Current size, in bytes, of the virtual address space the process is using. Use of virtual address space does not necessarily imply corresponding use of either disk or main memory pages. Virtual space is finite and, by using too much, the process can limit its ability to load libraries.";

        /// <summary>
        /// The soft faults it mentions link it to PageFaultsPerSecTooltip above.
        /// </summary>
        public const string WorkingSetTooltip = "Current number of bytes in the working set of this process. The working set is the set of memory pages touched recently by the threads in the process. If free memory in the computer is above a threshold, pages are left in the working set of a process even if they are not in use. When free memory falls below a threshold, pages are trimmed from working sets. If they are needed, they are then soft-faulted back longo the working set before they leave main memory.";
    }
}
