// Stand-in for the TracerX logging library, written from the plug-in's callers.
// It writes plain text lines to the file that FileLogging names; Xml.Configure reads the level
// from a small XML file: <TracerX><Level>Debug|Info|Warn|Error</Level></TracerX>.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Threading;
using System.Xml;

namespace TracerX
{
    public class Logger
    {
        private enum Severity { Debug, Info, Warn, Error }

        private static readonly ConcurrentDictionary<string, Logger> Loggers = new ConcurrentDictionary<string, Logger>();
        private static readonly object WriteLock = new object();
        private static Severity _threshold = Severity.Info;
        private static TextWriter _writer;

        private readonly string _name;

        private Logger(string name)
        {
            _name = name;
        }

        public static Logger GetLogger(string name)
        {
            return Loggers.GetOrAdd(name ?? string.Empty, n => new Logger(n));
        }

        public static Logger GetLogger(Type type)
        {
            return GetLogger(type.FullName);
        }

        public void Debug(params object[] items) { Write(Severity.Debug, Join(items)); }
        public void Info(params object[] items) { Write(Severity.Info, Join(items)); }
        public void Error(params object[] items) { Write(Severity.Error, Join(items)); }

        public void InfoFormat(string format, params object[] args) { Write(Severity.Info, Format(format, args)); }
        public void WarnFormat(string format, params object[] args) { Write(Severity.Warn, Format(format, args)); }
        public void ErrorFormat(string format, params object[] args) { Write(Severity.Error, Format(format, args)); }

        /// <summary>Logs entry now and exit when the result is disposed.</summary>
        public IDisposable DebugCall(string methodName)
        {
            Write(Severity.Debug, "Entering " + methodName);
            return new CallScope(this, methodName);
        }

        private sealed class CallScope : IDisposable
        {
            private readonly Logger _logger;
            private readonly string _method;
            private int _done;

            public CallScope(Logger logger, string method) { _logger = logger; _method = method; }

            public void Dispose()
            {
                if (Interlocked.Exchange(ref _done, 1) == 0)
                    _logger.Write(Severity.Debug, "Leaving " + _method);
            }
        }

        private static string Join(object[] items)
        {
            if (items == null) return string.Empty;
            return string.Join(" ", Array.ConvertAll(items, i => i == null ? "(null)" : i.ToString()));
        }

        // Extra arguments are ignored; a malformed format is logged as is rather than thrown.
        private static string Format(string format, object[] args)
        {
            try { return string.Format(format ?? string.Empty, args ?? new object[0]); }
            catch (FormatException) { return format + " " + Join(args); }
        }

        /// <summary>
        /// Every logger here shares one threshold and writes plain text lines, unlike TracerX
        /// itself, which writes its own binary log read with its viewer and sets trace levels per
        /// logger and per destination.
        /// </summary>
        private void Write(Severity severity, string message)
        {
            lock (WriteLock)
            {
                if (_writer == null || severity < _threshold) return;
                Thread t = Thread.CurrentThread;
                _writer.WriteLine("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2,-5} {3} - {4}",
                    DateTime.Now, t.Name ?? t.ManagedThreadId.ToString(), severity.ToString().ToUpperInvariant(), _name, message);
            }
        }

        public static class Xml
        {
            /// <summary>Reads the level from the file; false if the file does not exist.</summary>
            public static bool Configure(string configFile)
            {
                if (!File.Exists(configFile)) return false;
                var doc = new XmlDocument();
                doc.Load(configFile);
                XmlNode level = doc.DocumentElement.SelectSingleNode("Level");
                Severity parsed;
                if (level != null && Enum.TryParse(level.InnerText.Trim(), true, out parsed))
                {
                    lock (WriteLock) _threshold = parsed;
                }
                return true;
            }
        }

        public static class FileLogging
        {
            public static string Directory { get; set; }
            public static string Name { get; set; }

            /// <summary>
            /// Opens the log file for appending. Environment variables in Directory are expanded;
            /// a directory that cannot be used here (unset variables, Windows separators on Unix,
            /// no access) is replaced by the temp folder.
            /// </summary>
            public static bool Open()
            {
                string name = string.IsNullOrEmpty(Name) ? "TracerX.log" : Name;
                string dir = Environment.ExpandEnvironmentVariables(Directory ?? string.Empty);
                bool unusable = dir.Length == 0 || dir.Contains("%") || (Path.DirectorySeparatorChar == '/' && dir.Contains("\\"));
                if (!unusable)
                {
                    try { System.IO.Directory.CreateDirectory(dir); }
                    catch (Exception e) when (e is IOException || e is UnauthorizedAccessException || e is NotSupportedException) { unusable = true; }
                }
                if (unusable) dir = Path.GetTempPath();

                var stream = new FileStream(Path.Combine(dir, name), FileMode.Append, FileAccess.Write, FileShare.ReadWrite);
                var writer = new StreamWriter(stream) { AutoFlush = true };
                lock (WriteLock)
                {
                    if (_writer != null) _writer.Dispose();
                    _writer = writer;
                }
                return true;
            }
        }
    }
}
