/*
 * Passes log text, warnings, errors and exceptions from static calls to whatever handlers are
 * subscribed to the four matching events, so callers can log without depending on a concrete
 * logger. The Format variants build the message with string.Format before raising the event, and a
 * malformed format string throws there.
 */
using System;

namespace TorlaNex.RocketBoy.Contracts
{
    public static class ApplicationLogger
    {
        /// <summary>
        /// Each event starts with an empty handler, so raising it never meets a null delegate even
        /// when nothing has subscribed.
        /// </summary>
        public static event Action<string> OnLog = (a) => { };
        public static event Action<string> OnWarning = (a) => { };
        public static event Action<string> OnError = (a) => { };
        public static event Action<Exception> OnException = (a) => { };

        /// <summary>
        /// A null argument throws on ToString before any handler runs.
        /// </summary>
        public static void Log(object log)
        {
            OnLog(log.ToString());
        }

        public static void LogWarning(object warning)
        {
            OnWarning(warning.ToString());
        }

        public static void LogError(object error)
        {
            OnError(error.ToString());
        }

        public static void LogFormat(string format, params object[] objs)
        {
            OnLog(string.Format(format, objs));
        }

        public static void LogWarningFormat(string format, params object[] objs)
        {
            OnWarning(string.Format(format, objs));
        }
        
        public static void LogErrorFormat(string format, params object[] objs)
        {
            OnError(string.Format(format, objs));
        }

        public static void LogException(Exception e)
        {
            OnException(e);
        }
    }
}
