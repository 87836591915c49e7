/*
 * Contract for a change-log window that is initialised, queried for visibility and shown modally.
 */
using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public interface IChangeLog
    {
        bool ChangeLogVisible { get; }

        DialogResult ShowChangeLog(bool FullInfo = true);

        void Init(bool Debug = false);
    }
}
