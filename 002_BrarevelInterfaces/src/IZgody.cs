/*
 * Modal dialog contract that takes no inputs and returns a DialogResult.
 */
using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public interface IZgody
    {
        DialogResult ShowDialog();
    }
}
