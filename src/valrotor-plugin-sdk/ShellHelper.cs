/*
 * Extension method that runs a string as a command through /bin/sh -c and returns everything the
 * command writes to standard output.
 */
using System.Diagnostics;

namespace VALROTOR
{
    internal static class ShellHelper
    {
        public static string Bash(this string cmd)
        {
            // The command is wrapped in double quotes, so inner quotes are escaped first; for
            // example, echo "a" becomes -c "echo \"a\"".
            var escapedArgs = cmd.Replace("\"", "\\\"");

            var process = new Process()
            {
                StartInfo = new ProcessStartInfo
                {
                    FileName = "/bin/sh",
                    Arguments = "-c \"" + escapedArgs + "\"",
                    RedirectStandardOutput = true,
                    UseShellExecute = false,
                    CreateNoWindow = true,
                }
            };
            using (process)
            {
                if (!process.Start())
                {
                    throw new FlexNet.ActivationServiceInstaller.InstallError("The process cannot be started");
                }
                // Output is read fully before waiting, so a child that fills the pipe cannot
                // block.
                string result = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return result;
            }
        }
    }
}
