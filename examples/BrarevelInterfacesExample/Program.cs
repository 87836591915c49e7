// A caller of BrarevelInterfaces: asks one Yes/No question through IMessageBox and prints the
// answer. Under Mono: xvfb-run -a mono BrarevelInterfacesExample.exe (or plain mono on a desktop).
using System;

using Brarevel.Interfaces;

namespace BrarevelInterfacesExample
{
    public static class Program
    {
        [STAThread]
        public static void Main()
        {
            IMessageBox messageBox = new MessageBoxService();
            DialogResultEnum answer = messageBox.Show("Czy kontynuować?", "Brarevel", MessageBoxButtonsEnum.YesNo,
                                                      MessageBoxIconEnum.Question, MessageBoxDefaultButtonEnum.Button1);
            Console.WriteLine(answer);
        }
    }
}
