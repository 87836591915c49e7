using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public interface ILoader
    {
        /// <summary>
        /// Begins displaying the loader on different thread.
        /// </summary>
        /// <param name="subject">Content inside window</param>
        /// <param name="description">Small content inside window</param>
        [System.Obsolete]
        void ShowLoader(string subject = null, string description = null, bool useFadeIn = false, bool useFadeOut = false);

        /// <summary>
        /// Begins displaying the loader on different thread.
        /// </summary>
        /// <param name="parentForm">Used as an IWin32Window and attach or not the dialog to its parent</param>
        /// <param name="subject">Content inside window</param> 
        /// <param name="description">Small content inside window</param> 
        void ShowLoader(Form parentForm, string subject = null, string description = null, bool useFadeIn = false, bool useFadeOut = false);
        /// <summary>
        /// Same as the Form overload, but anchored to a UserControl.
        /// </summary>
        void ShowLoader(UserControl parentControl, string subject = null, string description = null, bool useFadeIn = false, bool useFadeOut = false);

        /// <summary>
        /// Changes description in loader window.
        /// </summary>
        void ChangeLoaderDescription(string text);

        /// <summary>
        /// Pair every ShowLoader call with HideLoader, or the loader window stays open.
        /// </summary>
        void HideLoader();
    }
}
