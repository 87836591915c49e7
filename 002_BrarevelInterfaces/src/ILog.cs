/*
 * Log reading contracts: a reader returns ILogEntry records for a date range, exposes its
 * delimiter and deletes old files; ILog shows a log dialog.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public interface ILogReader
    {
        string Delimiter { get; }

        /// <summary>
        /// When omitted, both dates are default(DateTime), which is DateTime.MinValue.
        /// </summary>
        IEnumerable<ILogEntry> GetEntries(DateTime dateFrom = default(DateTime), DateTime dateTo = default(DateTime));

        void DeleteOldFiles(int DaysLeft);
    }

    public interface ILogEntry
    {
        System.DateTime Date { get; set; }
        LogEntryType EntryType { get; set; }
        string MessageType { get; set; }
        string Message { get; set; }
    }

    public interface ILog
    {
        DialogResult ShowDialog();
    }
}
