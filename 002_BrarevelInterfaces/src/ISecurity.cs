/*
 * Contract for a window exposed only through modal ShowDialog.
 */
using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public interface ISecurity
    {
        DialogResult ShowDialog();
    }
}
