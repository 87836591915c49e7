/*
 * Contracts for a settings window that holds a list of tab objects, with one marked as the
 * default, and can be shown modeless or modal; tabs expose TryInit.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public interface IConfigTab
    {
        void TryInit();
    }

    public interface IConfig
    {
        List<object> List { get; set; }

        void SetDefaultControl(object uc);

        void Show();

        DialogResult ShowDialog();
    }
}
