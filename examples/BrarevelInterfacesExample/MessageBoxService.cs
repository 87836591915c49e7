/*
 * Shows modal WinForms message boxes to callers that only know IMessageBox: each overload passes
 * its arguments to the MessageBox.Show overload of the same shape and returns the button that
 * closed the box, which needs the calling thread to be STA, as Main in Program is.
 */
using System.Windows.Forms;

using Brarevel.Interfaces;

namespace BrarevelInterfacesExample
{
    /// <summary>
    /// IMessageBox over System.Windows.Forms.MessageBox. The enums match the WinForms ones by
    /// value, so each is cast across.
    /// </summary>
    public class MessageBoxService : IMessageBox
    {
        /// <summary>
        /// With text only, WinForms shows one OK button and an empty caption.
        /// </summary>
        public DialogResultEnum Show(string text)
        {
            return (DialogResultEnum)MessageBox.Show(text);
        }

        public DialogResultEnum Show(string text, string caption)
        {
            return (DialogResultEnum)MessageBox.Show(text, caption);
        }

        public DialogResultEnum Show(string text, string caption, MessageBoxButtonsEnum buttons)
        {
            // A buttons value that matches no WinForms member still casts without error;
            // MessageBox.Show then throws InvalidEnumArgumentException.
            return (DialogResultEnum)MessageBox.Show(text, caption, (MessageBoxButtons)buttons);
        }

        public DialogResultEnum Show(string text, string caption, MessageBoxButtonsEnum buttons, MessageBoxIconEnum icon)
        {
            return (DialogResultEnum)MessageBox.Show(text, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon);
        }

        public DialogResultEnum Show(string text, string caption, MessageBoxButtonsEnum buttons, MessageBoxIconEnum icon, MessageBoxDefaultButtonEnum defaultbtn)
        {
            return (DialogResultEnum)MessageBox.Show(text, caption, (MessageBoxButtons)buttons, (MessageBoxIcon)icon, (MessageBoxDefaultButton)defaultbtn);
        }
    }
}
