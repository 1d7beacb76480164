using System;
using ZaltaVan.Core.WgBoosterDll;

namespace ZaltaVan.Core
{
    /// <summary>
    /// Hands the lines the native tunnel library writes to a callback. While Enabled is false, or
    /// once disposed, lines are dropped.
    /// </summary>
    public class ZaltaVanLogger : IDisposable
    {
        public class LogMessage
        {
            public string Message { get; set; }
            public DateTime Timestamp { get; } = DateTime.Now;
        }

        public delegate void LogMessageCallback(LogMessage message);

        private LogMessageCallback _callback;

        public ZaltaVanLogger(LogMessageCallback callback)
        {
            _callback = callback;
            // Kept in a property for the logger's lifetime, so the native library never calls a
            // collected delegate.
            LogPrinter = Print;
        }

        public LogMessageCallback LogMessageCallbackFunc => _callback;

        public WgbLogPrinter LogPrinter { get; }

        public bool Enabled { get; set; } = true;

        private void Print(string message)
        {
            var callback = _callback;
            if (Enabled && callback != null)
                callback(new LogMessage { Message = message });
        }

        public void Dispose()
        {
            Enabled = false;
            _callback = null;
        }
    }
}
