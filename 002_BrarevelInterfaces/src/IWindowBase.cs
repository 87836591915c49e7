/*
 * Minimal contract for any window that is shown modally and returns its DialogResult.
 */
using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public interface IWindowBase
    {
        DialogResult ShowDialog();
    }
}
