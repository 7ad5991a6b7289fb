/*
 * Event data for a log message: a level, the text, an optional exception and an optional method
 * name. The two-argument constructor delegates with a null exception; only the four-argument one
 * sets the method name.
 */
using System;
using Melretro.Newsfeed.Shared.DataModel;

namespace Melretro.Newsfeed.Plugins.Objects
{
    public sealed class MessageLogEventArgs : EventArgs
    {
        private LogLevel    _logLevel;
        private string      _methodName;
        private string      _messageText;
        private Exception   _exception;

        public MessageLogEventArgs(LogLevel logLevel, string messageText) : this(logLevel, messageText, null)
        {}

        public MessageLogEventArgs(LogLevel logLevel, string messageText, Exception exception)
        {
            _logLevel       = logLevel;
            _messageText    = messageText;
            _exception      = exception;
        }
        /// <summary>
        /// The only constructor that sets _methodName; the other two leave it null.
        /// </summary>
        public MessageLogEventArgs(LogLevel logLevel, string methodName, string messageText, Exception exception)
        {
            _logLevel       = logLevel;
            _methodName     = methodName;
            _messageText    = messageText;
            _exception      = exception;
        }

        public LogLevel LogLevel
        {
            get { return _logLevel; }
        }

        public string MethodName
        {
            get { return _methodName; }
        }

        public string MessageText
        {
            get { return _messageText; }
        }

        /// <summary>
        /// Joins method and text with a colon, e.g. "Load" and "failed" give "Load: failed". When
        /// the method name is null, string.Format writes it as empty, so the result is ": failed".
        /// </summary>
        public string MessageTextWithMethod
        {
            get { return string.Format("{0}: {1}", _methodName, _messageText); }
        }

        public Exception Exception
        {
            get { return _exception; }
        }
    }
}
