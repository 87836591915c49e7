/*
 * Modal updater window contract with a settable CustomVersion string.
 */
using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public interface IUpdater
    {
        string CustomVersion { get; set; }
        DialogResult ShowDialog();
    }
}
