/*
 * Logging contract: a manager hands out loggers by log type, optionally narrowed by an index, and
 * each logger writes messages at several levels.
 */
namespace xClientInterfaces
{
    public interface iLogger
    {
        /// <summary>
        /// The overloads with args take a message plus values. Only Info and Trace also have forms
        /// without arguments.
        /// </summary>
        void Info(string message, params object[] args);
        void Info(string message);
        void Trace(string message, params object[] args);
        void Trace(string message);
        void Debug(string message, params object[] args);
        void Warn(string message, params object[] args);
        void Error(string message, params object[] args);
    }

    public interface iLogManager
    {
        iLogger GetLogger(eLogTypes type, int index);
        iLogger GetLogger(eLogTypes type);
    }
}
