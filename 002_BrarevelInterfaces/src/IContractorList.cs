/*
 * Contract for a modal contractor picker whose Contractor property holds the record.
 */
using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public interface IContractorList
    {
        Contractor Contractor { get; set; }
        DialogResult ShowDialog();
    }
}
