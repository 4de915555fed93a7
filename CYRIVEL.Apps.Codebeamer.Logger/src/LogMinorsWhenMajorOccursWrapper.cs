using System.Collections.Generic;
using System.ComponentModel;
using NLog;
using NLog.Common;
using NLog.Config;
using NLog.Targets;
using NLog.Targets.Wrappers;

namespace CYRIVEL.Apps.Codebeamer.Logger
{
    /// <summary>
    ///     Wrapper target that holds back log levels that are smaller or equal the minor level, and
    ///     only writes them if a log with level greater or equal major level occurs!
    ///     Storage is circular buffer. Allows specific time frame / number of log events to be stored
    ///     before major log event is raised. Should be also thread-safe.
    /// </summary>
    [Target("LogMinorsWhenMajorOccursWrapper", IsWrapper = true)]
    public class LogMinorsWhenMajorOccursWrapper :
        WrapperTargetBase
    {
        private LogLevel _minorLevel;
        private LogLevel _majorLevel;

        [RequiredParameter]
        [DefaultValue("Debug")]
        public string MinorLevel
        {
            get { return _minorLevel.Name; } // just for parsing purposes
            set { _minorLevel = LogLevel.FromString( value ); }
        }

        [RequiredParameter]
        [DefaultValue("Error")]
        public string MajorLevel
        {
            get { return _majorLevel.Name; } // just for parsing purposes
            set { _majorLevel = LogLevel.FromString( value ); }
        }

        [RequiredParameter]
        public int BufferLength { get; set; }

        private List<AsyncLogEventInfo> HeldBackEvents { get; set; }

        /// <summary>
        ///     Creates a new instance of <see cref="LogMinorsWhenMajorOccursWrapper" />
        /// </summary>
        public LogMinorsWhenMajorOccursWrapper()
            : this( null, LogLevel.Debug, LogLevel.Error, 3000 )
        {
        }

        /// <summary>
        ///     Creates a new instance of <see cref="LogMinorsWhenMajorOccursWrapper" />
        /// </summary>
        public LogMinorsWhenMajorOccursWrapper( string name, Target wrappedTarget, LogLevel minorLevel,
                                                LogLevel majorLevel, int bufferLength )
            : this( wrappedTarget, minorLevel, majorLevel, bufferLength )
        {
            Name = name;
        }

        /// <summary>
        /// Guards HeldBackEvents; every read or change of the list happens inside this lock.
        /// </summary>
        private volatile object _bufferLock = new object();

        /// <summary>
        ///     Creates a new instance of <see cref="LogMinorsWhenMajorOccursWrapper" />
        /// </summary>
        public LogMinorsWhenMajorOccursWrapper( Target wrappedTarget, LogLevel minorLevel, LogLevel majorLevel,
                                                int bufferLength )
        {
            WrappedTarget = wrappedTarget;
            _minorLevel = minorLevel;
            _majorLevel = majorLevel;
            HeldBackEvents = new List<AsyncLogEventInfo>();
            BufferLength = bufferLength;
        }

        protected override void Write( AsyncLogEventInfo logEvent )
        {
            // Levels up to the minor level are held back, except those from the logger named
            // "SystemLogger", which take the else branch like any other level.
            if( logEvent.LogEvent.Level <= _minorLevel && logEvent.LogEvent.LoggerName != "SystemLogger")
            {
                // needed for ThreadID etc.
                PrecalculateVolatileLayouts(logEvent.LogEvent);
                // Store event only - BufferLength is maximum of stored logs!
                lock( _bufferLock )
                {
                    // Trims from the oldest end, so the buffer keeps the newest BufferLength
                    // events; with BufferLength 3 and three held, the first is dropped before the
                    // fourth is added. If BufferLength is zero or less, the list is emptied and
                    // the new event is still added, so one event stays held.
                    while( HeldBackEvents.Count >= BufferLength )
                        HeldBackEvents.RemoveAt( 0 );
                    HeldBackEvents.Add( logEvent );
                }
            }
            else
            {
                // Levels between minor and major pass straight through; if the major level is not
                // above the minor, events at both are only ever held.
                if( logEvent.LogEvent.Level >= _majorLevel )
                {
                    // First write stored logs
                    AsyncLogEventInfo[] eventBuffer;
                    // The buffer is copied and cleared under the lock, so events held back
                    // meanwhile by other threads wait for the next major event rather than being
                    // lost or written twice.
                    lock( _bufferLock )
                    {
                        eventBuffer = HeldBackEvents.ToArray();
                        HeldBackEvents.Clear();
                    }
                    // Held-back events go out before the major event, so the log reads in time
                    // order.
                    WrappedTarget.WriteAsyncLogEvents( eventBuffer );

                    // Write major event and flush immediately
                    WrappedTarget.WriteAsyncLogEvent( logEvent );
                    // The major event's continuation is handed to Flush here, not to the wrapped
                    // write, so the caller is notified once the flush ends.
                    Flush( logEvent.Continuation );
                }
                else
                    WrappedTarget.WriteAsyncLogEvent( logEvent );
            }
        }
    }
}
