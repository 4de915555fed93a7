/*
 * Adapts the gRPC logging interface to an NLog logger, so messages from the gRPC library reach the
 * application's NLog output. Each call forwards to the matching NLog level, with Warning mapped to
 * Warn. One frequent warning pattern is dropped instead of logged.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Adapter.GrpcBridge.DbProxy
{
    using System;
    using System.IO;

    using global::Grpc.Core;
    using global::Grpc.Core.Logging;

    using NLog;

    using ILogger = global::Grpc.Core.Logging.ILogger;

    public class GrpcLogWrapper : ILogger
    {
        private readonly NLog.ILogger _logger;

        public GrpcLogWrapper(NLog.ILogger nlog)
        {
            _logger = nlog;
        }

        public void Debug(string message)
        {
            _logger.Debug(message);
        }

        public void Debug(string format, params object[] formatArgs)
        {
            _logger.Debug(format, formatArgs);
        }

        public void Error(string message)
        {
            _logger.Error(message);
        }

        public void Error(string format, params object[] formatArgs)
        {
            _logger.Error(format, formatArgs);
        }

        public void Error(Exception exception, string message)
        {
            _logger.Error(exception, message);
        }

        public ILogger ForType<T>()
        {
            // The new logger is named by the type's short name, not its namespace-qualified name.
            return new GrpcLogWrapper(LogManager.GetLogger(typeof(T).Name));
        }

        public void Info(string message)
        {
            _logger.Info(message);
        }

        public void Info(string format, params object[] formatArgs)
        {
            _logger.Info(format, formatArgs);
        }

        public void Warning(string message)
        {
            _logger.Warn(message);
        }

        public void Warning(string format, params object[] formatArgs)
        {
            _logger.Warn(format, formatArgs);
        }

        public void Warning(Exception exception, string message)
        {
            // The message must match exactly; other warnings carrying these exception types are
            // still logged.
            if (message == @"Exception while handling RPC.")
            {
                // The is operator also matches subclasses, so any exception derived from
                // InvalidOperationException or IOException is dropped here.
                if (exception is InvalidOperationException || exception is IOException)
                {
                    return; // ignore this one; it may occur frequently.
                }
            }

            _logger.Warn(exception, message);
        }
    }
}
