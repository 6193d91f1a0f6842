using System;
using System.Diagnostics;
using System.IO;

namespace Zaltabex.OutlookTodoPane.SetupBootstrapper
{
    class Program
    {
        /// <summary>
        /// Starts Windows Installer on the package that matches the bitness of the installed Outlook.
        /// </summary>
        static int Main(string[] args)
        {
            var outlookPath = Util.GetOutlookInstallPath();
            if (string.IsNullOrEmpty(outlookPath))
            {
                Console.WriteLine("Outlook is not installed.");
                return 1;
            }

            // The PE header of outlook.exe itself decides which package is installed.
            var is64Bit = Util.UnmanagedDllIs64Bit(outlookPath);
            if (!is64Bit.HasValue)
            {
                Console.WriteLine("The bitness of Outlook could not be determined: " + outlookPath);
                return 2;
            }

            var setupDir = AppDomain.CurrentDomain.BaseDirectory;
            // Both packages are expected next to the bootstrapper executable.
            var package = Path.Combine(setupDir, is64Bit.Value ? "ZaltabexOutlookTodoPane_x64.msi" : "ZaltabexOutlookTodoPane_x86.msi");
            // Waits for msiexec, so the bootstrapper's exit code is the installer's exit code.
            using (var installer = Process.Start(new ProcessStartInfo("msiexec", "/i \"" + package + "\"") { UseShellExecute = false }))
            {
                installer.WaitForExit();
                return installer.ExitCode;
            }
        }
    }
}
