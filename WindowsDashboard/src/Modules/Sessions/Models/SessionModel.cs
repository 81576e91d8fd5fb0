using Prisarex.Extensions.MVVM.Models;

namespace WindowsDashboard.Modules.Sessions.Models
{
    /// <summary>
    ///     The class used to hold session model objects.
    /// </summary>
    /// <seealso cref="Prisarex.Extensions.MVVM.Models.ModelBase" />
    /// <seealso cref="WindowsDashboard.Modules.Sessions.Models.ISessionModel" />
    public class SessionModel : ModelBase, ISessionModel
    {
        /// <summary>
        /// Backing fields sit beside their properties; every notifying setter writes through
        /// NotifyOfChange so bound views see the new value.
        /// </summary>
        private string _clientName;
        private string _clientIP;

        /// <summary>
        ///     Gets or sets a value indicating whether this instance is local.
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is local; otherwise, <c>false</c>.
        /// </value>
        public bool IsLocal { get; set; }

        /// <summary>
        ///     Gets or sets the name of the client.
        /// </summary>
        /// <value>
        ///     The name of the client.
        /// </value>
        public string ClientName
        {
            get
            {
                return _clientName;
            }
            set
            {
                // The lambda names the property whose change is announced, so it must name this
                // property and no other.
                NotifyOfChange(() => ClientName, value, ref _clientName);
            }
        }

        /// <summary>
        ///     Gets or sets the client ip.
        /// </summary>
        /// <value>
        ///     The client ip.
        /// </value>
        public string ClientIP
        {
            get
            {
                return _clientIP;
            }
            set
            {
                NotifyOfChange(() => ClientIP, value, ref _clientIP);
            }
        }


        private string _connectionState;

        /// <summary>
        ///     Gets or sets the state of the connection.
        /// </summary>
        /// <value>
        ///     The state of the connection.
        /// </value>
        public string ConnectionState
        {
            get
            {
                return _connectionState;
            }
            set
            {
                NotifyOfChange(() => ConnectionState, value, ref _connectionState);
            }
        }

        private string _connectionStateTooltip;

        /// <summary>
        ///     Gets or sets the connection state tooltip.
        /// </summary>
        /// <value>
        ///     The connection state tooltip.
        /// </value>
        public string ConnectionStateTooltip
        {
            get
            {
                return _connectionStateTooltip;
            }
            set
            {
                NotifyOfChange(() => ConnectionStateTooltip, value, ref _connectionStateTooltip);
            }
        }

        private string _connectTime;

        /// <summary>
        ///     Gets or sets the connect time.
        /// </summary>
        /// <value>
        ///     The connect time.
        /// </value>
        public string ConnectTime
        {
            get
            {
                return _connectTime;
            }
            set
            {
                NotifyOfChange(() => ConnectTime, value, ref _connectTime);
            }
        }

        private string _timeAlive;

        /// <summary>
        ///     Gets or sets the time alive.
        /// </summary>
        /// <value>
        ///     The time alive.
        /// </value>
        public string TimeAlive
        {
            get
            {
                return _timeAlive;
            }
            set
            {
                NotifyOfChange(() => TimeAlive, value, ref _timeAlive);
            }
        }

        private string _domainName;

        /// <summary>
        ///     Gets or sets the name of the domain.
        /// </summary>
        /// <value>
        ///     The name of the domain.
        /// </value>
        public string DomainName
        {
            get
            {
                return _domainName;
            }
            set
            {
                NotifyOfChange(() => DomainName, value, ref _domainName);
            }
        }

        private string _idleTime;

        /// <summary>
        ///     Gets or sets the idle time.
        /// </summary>
        /// <value>
        ///     The idle time.
        /// </value>
        public string IdleTime
        {
            get
            {
                return _idleTime;
            }
            set
            {
                NotifyOfChange(() => IdleTime, value, ref _idleTime);
            }
        }

        private string _lastInputTime;

        /// <summary>
        ///     Gets or sets the last input time.
        /// </summary>
        /// <value>
        ///     The last input time.
        /// </value>
        public string LastInputTime
        {
            get
            {
                return _lastInputTime;
            }
            set
            {
                NotifyOfChange(() => LastInputTime, value, ref _lastInputTime);
            }
        }

        private int _sessionId;

        /// <summary>
        ///     Gets or sets the session id.
        /// </summary>
        /// <value>
        ///     The session id.
        /// </value>
        public int SessionId
        {
            get
            {
                return _sessionId;
            }
            set
            {
                NotifyOfChange(() => SessionId, value, ref _sessionId);
            }
        }


        /// <summary>
        /// This is the only string field given an initial value: UserAccount reads as an empty
        /// string, not null, until it is set.
        /// </summary>
        private string _userAccount = "";

        /// <summary>
        ///     Gets or sets the user account.
        /// </summary>
        /// <value>
        ///     The user account.
        /// </value>
        public string UserAccount
        {
            get
            {
                return _userAccount;
            }
            set
            {
                NotifyOfChange(() => UserAccount, value, ref _userAccount);
            }
        }

        private string _userName;

        /// <summary>
        ///     Gets or sets the name of the user.
        /// </summary>
        /// <value>
        ///     The name of the user.
        /// </value>
        public string UserName
        {
            get
            {
                return _userName;
            }
            set
            {
                NotifyOfChange(() => UserName, value, ref _userName);
            }
        }

        private string _windowStationName;

        /// <summary>
        ///     Gets or sets the name of the window station.
        /// </summary>
        /// <value>
        ///     The name of the window station.
        /// </value>
        public string WindowStationName
        {
            get
            {
                return _windowStationName;
            }
            set
            {
                NotifyOfChange(() => WindowStationName, value, ref _windowStationName);
            }
        }

        private long _handleCount;

        /// <summary>
        ///     Gets or sets the handle count.
        /// </summary>
        /// <value>
        ///     The handle count.
        /// </value>
        public long HandleCount
        {
            get
            {
                return _handleCount;
            }
            set
            {
                NotifyOfChange(() => HandleCount, value, ref _handleCount);
            }
        }

        private string _handleCountFormatted;

        /// <summary>
        ///     Gets or sets the handle count formatted.
        /// </summary>
        /// <value>
        ///     The handle count formatted.
        /// </value>
        public string HandleCountFormatted
        {
            get
            {
                return _handleCountFormatted;
            }
            set
            {
                NotifyOfChange(() => HandleCountFormatted, value, ref _handleCountFormatted);
            }
        }

        private long _inputAsyncFrameError;

        /// <summary>
        ///     Gets or sets the input asynchronous frame error.
        /// </summary>
        /// <value>
        ///     The input asynchronous frame error.
        /// </value>
        public long InputAsyncFrameError
        {
            get
            {
                return _inputAsyncFrameError;
            }
            set
            {
                NotifyOfChange(() => InputAsyncFrameError, value, ref _inputAsyncFrameError);
            }
        }

        private long _inputAsyncOverflow;

        /// <summary>
        ///     Gets or sets the input asynchronous overflow.
        /// </summary>
        /// <value>
        ///     The input asynchronous overflow.
        /// </value>
        public long InputAsyncOverflow
        {
            get
            {
                return _inputAsyncOverflow;
            }
            set
            {
                NotifyOfChange(() => InputAsyncOverflow, value, ref _inputAsyncOverflow);
            }
        }

        private long _inputAsyncOverrun;

        /// <summary>
        ///     Gets or sets the input asynchronous over run.
        /// </summary>
        /// <value>
        ///     The input asynchronous over run.
        /// </value>
        public long InputAsyncOverrun
        {
            get
            {
                return _inputAsyncOverrun;
            }
            set
            {
                NotifyOfChange(() => InputAsyncOverrun, value, ref _inputAsyncOverrun);
            }
        }

        private long _inputAsyncParityError;

        /// <summary>
        ///     Gets or sets the input asynchronous parity error.
        /// </summary>
        /// <value>
        ///     The input asynchronous parity error.
        /// </value>
        public long InputAsyncParityError
        {
            get
            {
                return _inputAsyncParityError;
            }
            set
            {
                NotifyOfChange(() => InputAsyncParityError, value, ref _inputAsyncParityError);
            }
        }

        private long _inputBytes;

        /// <summary>
        ///     Gets or sets the input bytes.
        /// </summary>
        /// <value>
        ///     The input bytes.
        /// </value>
        public long InputBytes
        {
            get
            {
                return _inputBytes;
            }
            set
            {
                // Store and announce the raw count first, then derive the text from the same value
                // so the two always agree.
                NotifyOfChange(() => InputBytes, value, ref _inputBytes);
                // "#,##0" groups thousands and drops decimals: 1234567 becomes "1,234,567" and 0
                // becomes "0". The group separator follows the current culture.
                InputBytesFormatted = value.ToString("#,##0");
            }
        }

        private string _inputBytesFormatted;

        /// <summary>
        ///     Gets the input bytes formatted.
        /// </summary>
        /// <value>
        ///     The input bytes formatted.
        /// </value>
        public string InputBytesFormatted
        {
            get
            {
                return _inputBytesFormatted;
            }
            // Private setter: the text is written only by InputBytes, so it cannot drift from the
            // number.
            private set
            {
                NotifyOfChange(() => InputBytesFormatted, value, ref _inputBytesFormatted);
            }
        }

        private long _inputCompressedBytes;

        /// <summary>
        ///     Gets or sets the input compressed bytes.
        /// </summary>
        /// <value>
        ///     The input compressed bytes.
        /// </value>
        public long InputCompressedBytes
        {
            get
            {
                return _inputCompressedBytes;
            }
            set
            {
                // This overload takes no property name, unlike the lambda form used by most
                // setters here.
                NotifyOfChange(value, ref _inputCompressedBytes);
                // Same format as the other byte counters: 2048 becomes "2,048".
                InputCompressedBytesFormatted = value.ToString("#,##0");
            }
        }

        private string _inputCompressedBytesFormatted;

        /// <summary>
        ///     Gets the input compressed bytes formatted.
        /// </summary>
        /// <value>
        ///     The input compressed bytes formatted.
        /// </value>
        public string InputCompressedBytesFormatted
        {
            get
            {
                return _inputCompressedBytesFormatted;
            }
            // Written only from InputCompressedBytes.
            private set
            {
                NotifyOfChange(value, ref _inputCompressedBytesFormatted);
            }
        }
        
        private long _inputCompressFlushes;

        /// <summary>
        ///     Gets or sets the input compress flushes.
        /// </summary>
        /// <value>
        ///     The input compress flushes.
        /// </value>
        public long InputCompressFlushes
        {
            get
            {
                return _inputCompressFlushes;
            }
            set
            {
                NotifyOfChange(() => InputCompressFlushes, value, ref _inputCompressFlushes);
            }
        }

        /// <summary>
        /// Stored as a whole number, so any fractional part of the ratio is not kept here.
        /// </summary>
        private long _inputCompressionRatio;

        /// <summary>
        ///     Gets or sets the input compression ratio.
        /// </summary>
        /// <value>
        ///     The input compression ratio.
        /// </value>
        public long InputCompressionRatio
        {
            get
            {
                return _inputCompressionRatio;
            }
            set
            {
                NotifyOfChange(() => InputCompressionRatio, value, ref _inputCompressionRatio);
            }
        }

        private long _inputErrors;

        /// <summary>
        ///     Gets or sets the input errors.
        /// </summary>
        /// <value>
        ///     The input errors.
        /// </value>
        public long InputErrors
        {
            get
            {
                return _inputErrors;
            }
            set
            {
                NotifyOfChange(() => InputErrors, value, ref _inputErrors);
            }
        }

        private long _inputFrames;

        /// <summary>
        ///     Gets or sets the input frames.
        /// </summary>
        /// <value>
        ///     The input frames.
        /// </value>
        public long InputFrames
        {
            get
            {
                return _inputFrames;
            }
            set
            {
                NotifyOfChange(() => InputFrames, value, ref _inputFrames);
            }
        }

        private long _inputTimeouts;

        /// <summary>
        ///     Gets or sets the input timeouts.
        /// </summary>
        /// <value>
        ///     The input timeouts.
        /// </value>
        public long InputTimeouts
        {
            get
            {
                return _inputTimeouts;
            }
            set
            {
                NotifyOfChange(() => InputTimeouts, value, ref _inputTimeouts);
            }
        }

        private long _inputTransportErrors;

        /// <summary>
        ///     Gets or sets the input transport errors.
        /// </summary>
        /// <value>
        ///     The input transport errors.
        /// </value>
        public long InputTransportErrors
        {
            get
            {
                return _inputTransportErrors;
            }
            set
            {
                NotifyOfChange(() => InputTransportErrors, value, ref _inputTransportErrors);
            }
        }

        private long _inputWaitForOutBuf;

        /// <summary>
        ///     Gets or sets the input wait for out buf.
        /// </summary>
        /// <value>
        ///     The input wait for out buf.
        /// </value>
        public long InputWaitForOutBuf
        {
            get
            {
                return _inputWaitForOutBuf;
            }
            set
            {
                NotifyOfChange(() => InputWaitForOutBuf, value, ref _inputWaitForOutBuf);
            }
        }

        private string _name;

        /// <summary>
        ///     Gets or sets the name.
        /// </summary>
        /// <value>
        ///     The name.
        /// </value>
        public string Name
        {
            get
            {
                return _name;
            }
            set
            {
                NotifyOfChange(() => Name, value, ref _name);
            }
        }

        private long _outputAsyncFrameError;

        /// <summary>
        ///     Gets or sets the output asynchronous frame error.
        /// </summary>
        /// <value>
        ///     The output asynchronous frame error.
        /// </value>
        public long OutputAsyncFrameError
        {
            get
            {
                return _outputAsyncFrameError;
            }
            set
            {
                NotifyOfChange(() => OutputAsyncFrameError, value, ref _outputAsyncFrameError);
            }
        }

        private long _outputAsyncOverflow;

        /// <summary>
        ///     Gets or sets the output asynchronous overflow.
        /// </summary>
        /// <value>
        ///     The output asynchronous overflow.
        /// </value>
        public long OutputAsyncOverflow
        {
            get
            {
                return _outputAsyncOverflow;
            }
            set
            {
                NotifyOfChange(() => OutputAsyncOverflow, value, ref _outputAsyncOverflow);
            }
        }

        private long _outputAsyncOverrun;

        /// <summary>
        ///     Gets or sets the output asynchronous over run.
        /// </summary>
        /// <value>
        ///     The output asynchronous over run.
        /// </value>
        public long OutputAsyncOverrun
        {
            get
            {
                return _outputAsyncOverrun;
            }
            set
            {
                NotifyOfChange(() => OutputAsyncOverrun, value, ref _outputAsyncOverrun);
            }
        }

        private long _outputAsyncParityError;

        /// <summary>
        ///     Gets or sets the output asynchronous parity error.
        /// </summary>
        /// <value>
        ///     The output asynchronous parity error.
        /// </value>
        public long OutputAsyncParityError
        {
            get
            {
                return _outputAsyncParityError;
            }
            set
            {
                NotifyOfChange(() => OutputAsyncParityError, value, ref _outputAsyncParityError);
            }
        }

        private long _outputBytes;

        /// <summary>
        ///     Gets or sets the output bytes.
        /// </summary>
        /// <value>
        ///     The output bytes.
        /// </value>
        public long OutputBytes
        {
            get
            {
                return _outputBytes;
            }
            set
            {
                // Raw value first, then its text.
                NotifyOfChange(value, ref _outputBytes);
                // 1048576 becomes "1,048,576".
                OutputBytesFormatted = value.ToString("#,##0");
            }
        }

        private string _outputBytesFormatted;

        /// <summary>
        ///     Gets the output bytes formatted.
        /// </summary>
        /// <value>
        ///     The output bytes formatted.
        /// </value>
        public string OutputBytesFormatted
        {
            get
            {
                return _outputBytesFormatted;
            }
            // Written only from OutputBytes.
            private set
            {
                NotifyOfChange(value, ref _outputBytesFormatted);
            }
        }

        private long _outputCompressedBytes;

        /// <summary>
        ///     Gets or sets the output compressed bytes.
        /// </summary>
        /// <value>
        ///     The output compressed bytes.
        /// </value>
        public long OutputCompressedBytes
        {
            get
            {
                return _outputCompressedBytes;
            }
            set
            {
                NotifyOfChange(value, ref _outputCompressedBytes);
                // Same "#,##0" pattern as the input counters.
                OutputCompressedBytesFormatted = value.ToString("#,##0");
            }
        }

        private string _outputCompressedBytesFormatted;

        /// <summary>
        ///     Gets the output compressed bytes formatted.
        /// </summary>
        /// <value>
        ///     The output compressed bytes formatted.
        /// </value>
        public string OutputCompressedBytesFormatted
        {
            get
            {
                return _outputCompressedBytesFormatted;
            }
            // Written only from OutputCompressedBytes.
            private set
            {
                NotifyOfChange(value, ref _outputCompressedBytesFormatted);
            }
        }

        private long _outputCompressFlushes;

        /// <summary>
        ///     Gets or sets the output compress flushes.
        /// </summary>
        /// <value>
        ///     The output compress flushes.
        /// </value>
        public long OutputCompressFlushes
        {
            get
            {
                return _outputCompressFlushes;
            }
            set
            {
                NotifyOfChange(() => OutputCompressFlushes, value, ref _outputCompressFlushes);
            }
        }

        private long _outputCompressionRatio;

        /// <summary>
        ///     Gets or sets the output compression ratio.
        /// </summary>
        /// <value>
        ///     The output compression ratio.
        /// </value>
        public long OutputCompressionRatio
        {
            get
            {
                return _outputCompressionRatio;
            }
            set
            {
                NotifyOfChange(() => OutputCompressionRatio, value, ref _outputCompressionRatio);
            }
        }

        private long _outputErrors;

        /// <summary>
        ///     Gets or sets the output errors.
        /// </summary>
        /// <value>
        ///     The output errors.
        /// </value>
        public long OutputErrors
        {
            get
            {
                return _outputErrors;
            }
            set
            {
                NotifyOfChange(() => OutputErrors, value, ref _outputErrors);
            }
        }

        private long _outputFrames;

        /// <summary>
        ///     Gets or sets the output frames.
        /// </summary>
        /// <value>
        ///     The output frames.
        /// </value>
        public long OutputFrames
        {
            get
            {
                return _outputFrames;
            }
            set
            {
                NotifyOfChange(() => OutputFrames, value, ref _outputFrames);
            }
        }

        private long _outputTimeouts;

        /// <summary>
        ///     Gets or sets the output timeouts.
        /// </summary>
        /// <value>
        ///     The output timeouts.
        /// </value>
        public long OutputTimeouts
        {
            get
            {
                return _outputTimeouts;
            }
            set
            {
                NotifyOfChange(() => OutputTimeouts, value, ref _outputTimeouts);
            }
        }

        private long _outputTransportErrors;

        /// <summary>
        ///     Gets or sets the output transport errors.
        /// </summary>
        /// <value>
        ///     The output transport errors.
        /// </value>
        public long OutputTransportErrors
        {
            get
            {
                return _outputTransportErrors;
            }
            set
            {
                NotifyOfChange(() => OutputTransportErrors, value, ref _outputTransportErrors);
            }
        }

        private long _outputWaitForOutBuf;

        /// <summary>
        ///     Gets or sets the output wait for out buf.
        /// </summary>
        /// <value>
        ///     The output wait for out buf.
        /// </value>
        public long OutputWaitForOutBuf
        {
            get
            {
                return _outputWaitForOutBuf;
            }
            set
            {
                NotifyOfChange(() => OutputWaitForOutBuf, value, ref _outputWaitForOutBuf);
            }
        }

        /// <summary>
        /// Unlike the byte counters, this number does not update its formatted text;
        /// PageFaultsPerSecFormatted must be set on its own.
        /// </summary>
        private long _pageFaultsPerSec;

        /// <summary>
        ///     Gets or sets the page faults per sec.
        /// </summary>
        /// <value>
        ///     The page faults per sec.
        /// </value>
        public long PageFaultsPerSec
        {
            get
            {
                return _pageFaultsPerSec;
            }
            set
            {
                NotifyOfChange(() => PageFaultsPerSec, value, ref _pageFaultsPerSec);
            }
        }

        private string _pageFaultsPerSecFormatted;

        /// <summary>
        ///     Gets or sets the page faults per sec formatted.
        /// </summary>
        /// <value>
        ///     The page faults per sec formatted.
        /// </value>
        public string PageFaultsPerSecFormatted
        {
            get
            {
                return _pageFaultsPerSecFormatted;
            }
            // Public setter: the caller supplies the text. Until it does, the constructor default
            // "(none)" is shown.
            set
            {
                NotifyOfChange(() => PageFaultsPerSecFormatted, value, ref _pageFaultsPerSecFormatted);
            }
        }

        /// <summary>
        ///     Gets or sets the page file bytes.
        /// </summary>
        /// <value>
        ///     The page file bytes.
        /// </value>
        public long PageFileBytes { get; set; }

        private string _pageFileBytesFormatted;

        /// <summary>
        ///     Gets or sets the page file bytes formatted.
        /// </summary>
        /// <value>
        ///     The page file bytes formatted.
        /// </value>
        public string PageFileBytesFormatted
        {
            get
            {
                return _pageFileBytesFormatted;
            }
            set
            {
                NotifyOfChange(() => PageFileBytesFormatted, value, ref _pageFileBytesFormatted);
            }
        }

        /// <summary>
        /// Held as text, not as a number, so it cannot be compared or summed without parsing.
        /// </summary>
        private string _pageFileBytesPeak;

        /// <summary>
        ///     Gets or sets the page file bytes peak.
        /// </summary>
        /// <value>
        ///     The page file bytes peak.
        /// </value>
        public string PageFileBytesPeak
        {
            get
            {
                return _pageFileBytesPeak;
            }
            set
            {
                NotifyOfChange(() => PageFileBytesPeak, value, ref _pageFileBytesPeak);
            }
        }

        /// <summary>
        /// The raw counter value is kept next to the computed percentage and its text; setting one
        /// does not update the others.
        /// </summary>
        private long _percentPrivilegedTimeRaw;

        /// <summary>
        ///     Gets or sets the percent privileged time raw.
        /// </summary>
        /// <value>
        ///     The percent privileged time raw.
        /// </value>
        public long PercentPrivilegedTimeRaw
        {
            get
            {
                return _percentPrivilegedTimeRaw;
            }
            set
            {
                NotifyOfChange(() => PercentPrivilegedTimeRaw, value, ref _percentPrivilegedTimeRaw);
            }
        }

        /// <summary>
        /// Each of the three related values is set on its own; nothing here derives one from
        /// another.
        /// </summary>
        private double _percentPrivilegedTime;

        /// <summary>
        ///     Gets or sets the percent privileged time.
        /// </summary>
        /// <value>
        ///     The percent privileged time.
        /// </value>
        public double PercentPrivilegedTime
        {
            get
            {
                return _percentPrivilegedTime;
            }
            set
            {
                NotifyOfChange(() => PercentPrivilegedTime, value, ref _percentPrivilegedTime);
            }
        }

        private string _percentPrivilegedTimeFormatted;

        /// <summary>
        ///     Gets or sets the percent privileged time formatted.
        /// </summary>
        /// <value>
        ///     The percent privileged time formatted.
        /// </value>
        public string PercentPrivilegedTimeFormatted
        {
            get
            {
                return _percentPrivilegedTimeFormatted;
            }
            set
            {
                NotifyOfChange(() => PercentPrivilegedTimeFormatted, value, ref _percentPrivilegedTimeFormatted);
            }
        }

        private long _percentUserTimeRaw;

        /// <summary>
        ///     Gets or sets the percent user time raw.
        /// </summary>
        /// <value>
        ///     The percent user time raw.
        /// </value>
        public long PercentUserTimeRaw
        {
            get
            {
                return _percentUserTimeRaw;
            }
            set
            {
                NotifyOfChange(() => PercentUserTimeRaw, value, ref _percentUserTimeRaw);
            }
        }

        private double _percentUserTime;

        /// <summary>
        ///     Gets or sets the percent user time.
        /// </summary>
        /// <value>
        ///     The percent user time.
        /// </value>
        public double PercentUserTime
        {
            get
            {
                return _percentUserTime;
            }
            set
            {
                NotifyOfChange(() => PercentUserTime, value, ref _percentUserTime);
            }
        }

        private string _percentUserTimeFormatted;

        /// <summary>
        ///     Gets or sets the percent user time formatted.
        /// </summary>
        /// <value>
        ///     The percent user time formatted.
        /// </value>
        public string PercentUserTimeFormatted
        {
            get
            {
                return _percentUserTimeFormatted;
            }
            set
            {
                NotifyOfChange(() => PercentUserTimeFormatted, value, ref _percentUserTimeFormatted);
            }
        }

        /// <summary>
        /// Same split as the privileged and user time groups: a raw value, a computed double and
        /// caller-made text.
        /// </summary>
        private long _percentProcessorTimeRaw;

        /// <summary>
        ///     Gets or sets the percent processor time raw.
        /// </summary>
        /// <value>
        ///     The percent processor time raw.
        /// </value>
        public long PercentProcessorTimeRaw
        {
            get
            {
                return _percentProcessorTimeRaw;
            }
            set
            {
                NotifyOfChange(() => PercentProcessorTimeRaw, value, ref _percentProcessorTimeRaw);
            }
        }

        private double _percentProcessorTime;

        /// <summary>
        ///     Gets or sets the percent processor time.
        /// </summary>
        /// <value>
        ///     The percent processor time.
        /// </value>
        public double PercentProcessorTime
        {
            get
            {
                return _percentProcessorTime;
            }
            set
            {
                NotifyOfChange(() => PercentProcessorTime, value, ref _percentProcessorTime);
            }
        }

        private string _percentProcessorTimeFormatted;

        /// <summary>
        ///     Gets or sets the percent processor time formatted.
        /// </summary>
        /// <value>
        ///     The percent processor time formatted.
        /// </value>
        public string PercentProcessorTimeFormatted
        {
            get
            {
                return _percentProcessorTimeFormatted;
            }
            set
            {
                NotifyOfChange(() => PercentProcessorTimeFormatted, value, ref _percentProcessorTimeFormatted);
            }
        }

        /// <summary>
        ///     Gets or sets the pool nonpaged bytes.
        /// </summary>
        /// <value>
        ///     The pool nonpaged bytes.
        /// </value>
        public long PoolNonpagedBytes { get; set; }

        private string _poolNonpagedBytesFormatted;

        /// <summary>
        ///     Gets or sets the pool nonpaged bytes formatted.
        /// </summary>
        /// <value>
        ///     The pool nonpaged bytes formatted.
        /// </value>
        public string PoolNonpagedBytesFormatted
        {
            get
            {
                return _poolNonpagedBytesFormatted;
            }
            set
            {
                NotifyOfChange(() => PoolNonpagedBytesFormatted, value, ref _poolNonpagedBytesFormatted);
            }
        }

        /// <summary>
        ///     Gets or sets the pool paged bytes.
        /// </summary>
        /// <value>
        ///     The pool paged bytes.
        /// </value>
        public long PoolPagedBytes { get; set; }

        private string _poolPagedBytesFormatted;

        /// <summary>
        ///     Gets or sets the pool paged bytes formatted.
        /// </summary>
        /// <value>
        ///     The pool paged bytes formatted.
        /// </value>
        public string PoolPagedBytesFormatted
        {
            get
            {
                return _poolPagedBytesFormatted;
            }
            set
            {
                NotifyOfChange(() => PoolPagedBytesFormatted, value, ref _poolPagedBytesFormatted);
            }
        }

        /// <summary>
        ///     Gets or sets the private bytes.
        /// </summary>
        /// <value>
        ///     The private bytes.
        /// </value>
        public long PrivateBytes { get; set; }

        private string _privateBytesFormatted;

        /// <summary>
        ///     Gets or sets the private bytes formatted.
        /// </summary>
        /// <value>
        ///     The private bytes formatted.
        /// </value>
        public string PrivateBytesFormatted
        {
            get
            {
                return _privateBytesFormatted;
            }
            set
            {
                NotifyOfChange(() => PrivateBytesFormatted, value, ref _privateBytesFormatted);
            }
        }
        
        /// <summary>
        /// Does not update ThreadCountFormatted; that text is set separately and reads "(none)"
        /// until then.
        /// </summary>
        private long _threadCount;

        /// <summary>
        ///     Gets or sets the thread count.
        /// </summary>
        /// <value>
        ///     The thread count.
        /// </value>
        public long ThreadCount
        {
            get
            {
                return _threadCount;
            }
            set
            {
                NotifyOfChange(() => ThreadCount, value, ref _threadCount);
            }
        }

        private string _threadCountFormatted;

        /// <summary>
        ///     Gets or sets the thread count formatted.
        /// </summary>
        /// <value>
        ///     The thread count formatted.
        /// </value>
        public string ThreadCountFormatted
        {
            get
            {
                return _threadCountFormatted;
            }
            set
            {
                NotifyOfChange(() => ThreadCountFormatted, value, ref _threadCountFormatted);
            }
        }

        private long _totalAsyncFrameError;

        /// <summary>
        ///     Gets or sets the total asynchronous frame error.
        /// </summary>
        /// <value>
        ///     The total asynchronous frame error.
        /// </value>
        public long TotalAsyncFrameError
        {
            get
            {
                return _totalAsyncFrameError;
            }
            set
            {
                NotifyOfChange(() => TotalAsyncFrameError, value, ref _totalAsyncFrameError);
            }
        }

        private long _totalAsyncOverflow;

        /// <summary>
        ///     Gets or sets the total asynchronous overflow.
        /// </summary>
        /// <value>
        ///     The total asynchronous overflow.
        /// </value>
        public long TotalAsyncOverflow
        {
            get
            {
                return _totalAsyncOverflow;
            }
            set
            {
                NotifyOfChange(() => TotalAsyncOverflow, value, ref _totalAsyncOverflow);
            }
        }

        private long _totalAsyncOverrun;

        /// <summary>
        ///     Gets or sets the total asynchronous over run.
        /// </summary>
        /// <value>
        ///     The total asynchronous over run.
        /// </value>
        public long TotalAsyncOverrun
        {
            get
            {
                return _totalAsyncOverrun;
            }
            set
            {
                NotifyOfChange(() => TotalAsyncOverrun, value, ref _totalAsyncOverrun);
            }
        }

        private long _totalAsyncParityError;

        /// <summary>
        ///     Gets or sets the total asynchronous parity error.
        /// </summary>
        /// <value>
        ///     The total asynchronous parity error.
        /// </value>
        public long TotalAsyncParityError
        {
            get
            {
                return _totalAsyncParityError;
            }
            set
            {
                NotifyOfChange(() => TotalAsyncParityError, value, ref _totalAsyncParityError);
            }
        }

        private long _totalBytes;

        /// <summary>
        ///     Gets or sets the total bytes.
        /// </summary>
        /// <value>
        ///     The total bytes.
        /// </value>
        public long TotalBytes
        {
            get
            {
                return _totalBytes;
            }
            set
            {
                // Raw value first, then its text.
                NotifyOfChange(value, ref _totalBytes);
                // For example 5000 becomes "5,000".
                TotalBytesFormatted = value.ToString("#,##0");
            }
        }

        private string _totalBytesFormatted;

        /// <summary>
        ///     Gets the total bytes formatted.
        /// </summary>
        /// <value>
        ///     The total bytes formatted.
        /// </value>
        public string TotalBytesFormatted
        {
            get
            {
                return _totalBytesFormatted;
            }
            // Written only from TotalBytes.
            private set
            {
                NotifyOfChange(value, ref _totalBytesFormatted);
            }
        }

        private long _totalCompressedBytes;

        /// <summary>
        ///     Gets or sets the total compressed bytes.
        /// </summary>
        /// <value>
        ///     The total compressed bytes.
        /// </value>
        public long TotalCompressedBytes
        {
            get
            {
                return _totalCompressedBytes;
            }
            set
            {
                NotifyOfChange(value, ref _totalCompressedBytes);
                // Same "#,##0" pattern as the other byte counters.
                TotalCompressedBytesFormatted = value.ToString("#,##0");
            }
        }

        private string _totalCompressedBytesFormatted;

        /// <summary>
        ///     Gets the total compressed bytes formatted.
        /// </summary>
        /// <value>
        ///     The total compressed bytes formatted.
        /// </value>
        public string TotalCompressedBytesFormatted
        {
            get
            {
                return _totalCompressedBytesFormatted;
            }
            // Written only from TotalCompressedBytes.
            private set
            {
                NotifyOfChange(value, ref _totalCompressedBytesFormatted);
            }
        }

        private long _totalCompressFlushes;

        /// <summary>
        ///     Gets or sets the total compress flushes.
        /// </summary>
        /// <value>
        ///     The total compress flushes.
        /// </value>
        public long TotalCompressFlushes
        {
            get
            {
                return _totalCompressFlushes;
            }
            set
            {
                NotifyOfChange(() => TotalCompressFlushes, value, ref _totalCompressFlushes);
            }
        }

        private long _totalCompressionRatio;

        /// <summary>
        ///     Gets or sets the total compression ratio.
        /// </summary>
        /// <value>
        ///     The total compression ratio.
        /// </value>
        public long TotalCompressionRatio
        {
            get
            {
                return _totalCompressionRatio;
            }
            set
            {
                NotifyOfChange(() => TotalCompressionRatio, value, ref _totalCompressionRatio);
            }
        }

        private long _totalErrors;

        /// <summary>
        ///     Gets or sets the total errors.
        /// </summary>
        /// <value>
        ///     The total errors.
        /// </value>
        public long TotalErrors
        {
            get
            {
                return _totalErrors;
            }
            set
            {
                NotifyOfChange(() => TotalErrors, value, ref _totalErrors);
            }
        }

        private long _totalFrames;

        /// <summary>
        ///     Gets or sets the total frames.
        /// </summary>
        /// <value>
        ///     The total frames.
        /// </value>
        public long TotalFrames
        {
            get
            {
                return _totalFrames;
            }
            set
            {
                NotifyOfChange(() => TotalFrames, value, ref _totalFrames);
            }
        }

        private long _totalTimeouts;

        /// <summary>
        ///     Gets or sets the total timeouts.
        /// </summary>
        /// <value>
        ///     The total timeouts.
        /// </value>
        public long TotalTimeouts
        {
            get
            {
                return _totalTimeouts;
            }
            set
            {
                NotifyOfChange(() => TotalTimeouts, value, ref _totalTimeouts);
            }
        }

        private long _totalTransportErrors;

        /// <summary>
        ///     Gets or sets the total transport errors.
        /// </summary>
        /// <value>
        ///     The total transport errors.
        /// </value>
        public long TotalTransportErrors
        {
            get
            {
                return _totalTransportErrors;
            }
            set
            {
                NotifyOfChange(() => TotalTransportErrors, value, ref _totalTransportErrors);
            }
        }

        private long _totalWaitForOutBuf;

        /// <summary>
        ///     Gets or sets the total wait for out buf.
        /// </summary>
        /// <value>
        ///     The total wait for out buf.
        /// </value>
        public long TotalWaitForOutBuf
        {
            get
            {
                return _totalWaitForOutBuf;
            }
            set
            {
                NotifyOfChange(() => TotalWaitForOutBuf, value, ref _totalWaitForOutBuf);
            }
        }

        /// <summary>
        ///     Gets or sets the virtual bytes.
        /// </summary>
        /// <value>
        ///     The virtual bytes.
        /// </value>
        public long VirtualBytes { get; set; }

        private string _virtualBytesFormatted;

        /// <summary>
        ///     Gets or sets the virtual bytes formatted.
        /// </summary>
        /// <value>
        ///     The virtual bytes formatted.
        /// </value>
        public string VirtualBytesFormatted
        {
            get
            {
                return _virtualBytesFormatted;
            }
            set
            {
                NotifyOfChange(() => VirtualBytesFormatted, value, ref _virtualBytesFormatted);
            }
        }

        /// <summary>
        /// Held as text, as are the other peak values.
        /// </summary>
        private string _virtualBytesPeak;

        /// <summary>
        ///     Gets or sets the virtual bytes peak.
        /// </summary>
        /// <value>
        ///     The virtual bytes peak.
        /// </value>
        public string VirtualBytesPeak
        {
            get
            {
                return _virtualBytesPeak;
            }
            set
            {
                NotifyOfChange(() => VirtualBytesPeak, value, ref _virtualBytesPeak);
            }
        }

        /// <summary>
        ///     Gets or sets the working set.
        /// </summary>
        /// <value>
        ///     The working set.
        /// </value>
        public long WorkingSet { get; set; }

        private string _workingSetFormatted;

        /// <summary>
        ///     Gets or sets the working set formatted.
        /// </summary>
        /// <value>
        ///     The working set formatted.
        /// </value>
        public string WorkingSetFormatted
        {
            get
            {
                return _workingSetFormatted;
            }
            set
            {
                NotifyOfChange(() => WorkingSetFormatted, value, ref _workingSetFormatted);
            }
        }

        private string _workingSetPeak;

        /// <summary>
        ///     Gets or sets the working set peak.
        /// </summary>
        /// <value>
        ///     The working set peak.
        /// </value>
        public string WorkingSetPeak
        {
            get
            {
                return _workingSetPeak;
            }
            set
            {
                NotifyOfChange(() => WorkingSetPeak, value, ref _workingSetPeak);
            }
        }

        
        /// <summary>
        ///     Initializes a new instance of the <see cref="SessionModel" /> class.
        /// </summary>
        public SessionModel()
        {
            // These three texts have no number-driven setter, so they start as "(none)" to show
            // something until a caller fills them. The other formatted texts start as null.
            _handleCountFormatted = "(none)";
            _pageFaultsPerSecFormatted = "(none)";
            _threadCountFormatted = "(none)";
        }

        /// <summary>
        /// Unsigned 64-bit, so it holds the full range of a 100-nanosecond tick count without going
        /// negative.
        /// </summary>
        private ulong _timestampSys100Ns;

        /// <summary>
        ///     Gets or sets the timestamp system100ns.
        /// </summary>
        /// <value>
        ///     The timestamp system100ns.
        /// </value>
        public ulong TimestampSys100Ns
        {
            get
            {
                return _timestampSys100Ns;
            }
            set
            {
                // Changing this value does not recompute any of the percentages; callers do that.
                NotifyOfChange(() => TimestampSys100Ns, value, ref _timestampSys100Ns);
            }
        }
    }
}
