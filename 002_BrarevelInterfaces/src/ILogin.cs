/*
 * Contract for a login window that can be shown modeless through Show or modal through ShowDialog.
 */
using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public interface ILogin
    {
        void Show();
        DialogResult ShowDialog();
    }
}
