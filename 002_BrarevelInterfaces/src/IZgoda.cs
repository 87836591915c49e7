/*
 * Modal dialog contract that takes one BRAREVEL_AppsSaaS_Purposes record as its input.
 */
using Brarevel.AppsSaaS.Repository;
using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public interface IZgoda
    {
        DialogResult ShowDialog(BRAREVEL_AppsSaaS_Purposes a);
    }
}
