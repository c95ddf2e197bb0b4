/*
 * Thin adapter from the ILog interface to an NLog Logger named after the calling type's full name,
 * so NLog rules can target single classes or whole namespaces. Each level forwards the message
 * unchanged except Diagnostic, which maps to Debug and drops null or empty messages.
 */
using NLog;
using System;

namespace FenvaRia.Core.Licensing.Activation.Helpers.Logging
{
    public class Log : ILog
    {
        private readonly Logger mLogger;

        public Log(Type loggingClassType)
        {
            mLogger = LogManager.GetLogger(loggingClassType.FullName);
        }

        public void Trace(string message)
        {
            mLogger.Trace(message);
        }

        public void Info(string message)
        {
            mLogger.Info(message);
        }

        public void Warn(string message)
        {
            mLogger.Warn(message);
        }

        public void Error(string message)
        {
            mLogger.Error(message);
        }

        public void Fatal(string message)
        {
            mLogger.Fatal(message);
        }

        /// <summary>
        /// Writes non-empty messages at NLog's Debug level.
        /// </summary>
        public void Diagnostic(string message)
        {
            if (mLogger != null && !String.IsNullOrEmpty(message))
            {
                mLogger.Debug(message);
            }
        }
    }
}
