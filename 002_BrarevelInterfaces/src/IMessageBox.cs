/*
 * Message box contract whose enums copy the numeric values of the Windows Forms DialogResult,
 * MessageBoxButtons, MessageBoxIcon and MessageBoxDefaultButton enums, so values can be cast
 * directly between them.
 */
using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public enum DialogResultEnum
    {

        None = 0,
        OK= 1,
        Cancel= 2,
        Abort= 3,
        Retry= 4,
        Ignore= 5,
        Yes= 6,
        No = 7
    }

    public enum MessageBoxButtonsEnum
    {
        OK = 0,
        OKCancel = 1,
        AbortRetryIgnore = 2,
        YesNoCancel = 3,
        YesNo = 4,
        RetryCancel = 5
    }

    public enum MessageBoxIconEnum
    {
        None = 0,
        /// <summary>
        /// Error, Hand and Stop share 0x10, so once cast or parsed they cannot be told apart; each
        /// aliased group below behaves the same way.
        /// </summary>
        Error = 0x10,
        Hand = 0x10,
        Stop = 0x10,
        Question = 0x20,
        Exclamation = 0x30,
        Warning = 0x30,
        Information = 0x40,
        Asterisk = 0x40
    }

    public enum MessageBoxDefaultButtonEnum
    {
        Button1 = 0x0,
        /// <summary>
        /// Default-button values step by 0x100, so Button3 is 0x200, matching the framework enum.
        /// </summary>
        Button2 = 0x100,
        Button3 = 0x200
    }

    public interface IMessageBox
    {
        DialogResultEnum Show(string text);
        DialogResultEnum Show(string text, string caption);
        DialogResultEnum Show(string text, string caption, MessageBoxButtonsEnum buttons);
        DialogResultEnum Show(string text, string caption, MessageBoxButtonsEnum buttons, MessageBoxIconEnum icon);
        /// <summary>
        /// Each overload adds one argument to the one before it.
        /// </summary>
        DialogResultEnum Show(string text, string caption, MessageBoxButtonsEnum buttons, MessageBoxIconEnum icon, MessageBoxDefaultButtonEnum defaultbtn);
    }
}
