/*
 * Registered ILogger instances receive each Error and Debug message together with its level.
 */
using System.Collections.Generic;

namespace Pelvenex
{
    public enum LogLevel
    {
        Normal,
        Info,
        Debug,
        Trace,
        Warning,
        Error,
        Fatal
    }

    public interface ILogger
    {
        void Log(LogLevel level, string message);
    }

    /// <summary>
    /// Hands every message to each registered ILogger, in the order they were registered.
    /// </summary>
    public static class Logger
    {
        static readonly List<ILogger> loggers = new List<ILogger>();

        public static void Register(ILogger logger)
        {
            lock (loggers) loggers.Add(logger);
        }

        public static void Error(string msg)
        {
            Log(LogLevel.Error, msg);
        }

        public static void Debug(string msg)
        {
            Log(LogLevel.Debug, msg);
        }

        static void Log(LogLevel level, string msg)
        {
            ILogger[] targets;
            // The list is copied under the lock and walked outside it, so loggers run without the
            // lock held, and a Register during a call does not change the list being walked.
            lock (loggers) targets = loggers.ToArray();
            foreach (var l in targets)
                l.Log(level, msg);
        }
    }
}
