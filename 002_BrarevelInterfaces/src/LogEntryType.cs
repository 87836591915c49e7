/*
 * Log severity levels, numbered from Fatal = 0 as the most severe to Debug = 4 as the least.
 */
namespace Brarevel.Interfaces
{
    public enum LogEntryType
    {
        Fatal = 0,
        Error = 1,
        Warn = 2,
        Info = 3,
        Debug = 4
    }
}
