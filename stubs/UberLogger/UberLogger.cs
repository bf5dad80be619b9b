// Stand-in for the UberLogger library: only the log level that src sets; messages go through
// UnityEngine.Debug as before. A small replacement written for this project.
namespace UberLogger
{
    public enum LogSeverity { Message, Warning, Error }

    public static class Logger
    {
        public static LogSeverity Level = LogSeverity.Message;
    }
}
