using System;

namespace Brarevel.Interfaces
{
    /// <summary>
    /// Each method corresponds to one LogEntryType level, from Fatal down to Debug.
    /// </summary>
    public interface ILogListener
    {
        /// <summary>
        /// Logs an irrepairable errors causing the application to stop working.
        /// </summary>
        void Fatal(string message);

        /// <summary>
        /// Logs an irrepairable errors causing the application to stop working.
        /// </summary>
        void Fatal(Exception exception);

        /// <summary>
        /// Logs an corectable error caused by application.
        /// </summary>
        void Error(string message);

        /// <summary>
        /// Logs an corectable error caused by application.
        /// </summary>
        void Error(Exception exception);

        /// <summary>
        /// Logs an corectable error caused by application.
        /// </summary>
        void Error(Exception exception, string additionalMessage);

        /// <summary>
        /// Logs an potencial error caused by some of the other reasons.
        /// </summary>
        void Warn(string message);

        /// <summary>
        /// Logs an important information.
        /// </summary>
        void Info(string message);

        /// <summary>
        /// Logs an messages that are included to app mechanism.
        /// </summary>
        void Debug(string message);
    }
}
