/*
 * UAC helpers that check whether the process runs as administrator, start a program or COM object
 * elevated, and show the shield icon on a button.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Security.Principal;

namespace TelteZa.Shared
{
    public class UacHelper
    {
        /// <summary>
        /// The shield message is BCM_FIRST plus 0xC, which is 0x160C.
        /// </summary>
        private const int BCM_FIRST = 0x1600, BCM_SETSHIELD = BCM_FIRST + 0xC;

        [DllImport("user32", EntryPoint = "SendMessage")]
        private extern static uint SendMessage(IntPtr hWnd, uint msg, uint wParam, uint lParam);

        public static bool IsElevated
        {
            get
            {
                // With UAC on, a non-elevated process has a filtered token, so this is false for
                // an admin user until the process is elevated.
                return new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator);
            }
        }

        public static void StartElevated(string filename, string workingDirectory, string arguments)
        {
            // The "runas" verb needs UseShellExecute and brings up the UAC prompt. If the user
            // refuses, Process.Start throws.
            Process.Start(new ProcessStartInfo
            {
                UseShellExecute = true,
                Verb = "runas",
                WorkingDirectory = workingDirectory,
                FileName = filename,
                Arguments = arguments
            });
        }

        /// <summary>
        /// Starts a new elevated copy with the same arguments. The current process keeps running,
        /// so the caller has to exit it.
        /// </summary>
        public static void RestartElevated()
        {
            StringBuilder arguments = new StringBuilder();

            string[] commandLineArgs = Environment.GetCommandLineArgs();
            
            if (commandLineArgs.Length > 1)
            {
                for (int i = 1; i < commandLineArgs.Length; i++)
                {
                    // Element 0 is the executable, so it is skipped. Each argument is quoted, so
                    // ["app.exe","-a","b c"] gives "-a" "b c" with a trailing space.
                    arguments.AppendFormat("\"{0}\" ", commandLineArgs[i]);
                }
            }

            String workingDirectory = Environment.CurrentDirectory;

            StartElevated(commandLineArgs[0], workingDirectory, arguments.ToString());
        }

        public static object StartElevatedCOM(String moniker)
        {
            // The COM elevation moniker expects a class identifier after "new:".
            return Marshal.BindToMoniker("Elevation:Administrator!new:" + moniker);
        }

        public static void DisplayShield(Control control)
        {
            // Reading Handle creates the window handle if it does not exist yet.
            UacHelper.SendMessage(control.Handle, UacHelper.BCM_SETSHIELD, 0, 0xFFFFFFFF); 
           
        }
    }
}
