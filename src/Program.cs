/*
 * Runs the PowerShell script named on the command line and prints its string output, cut down to
 * any detected structured block. It returns the last numeric output line as the process exit code.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Management.Automation;
using PowerShellScriptRunner.extensions;

namespace PowerShellScriptRunner
{
    class Program
    {
        internal static int Main(string[] args)
        {
            // With no path argument it exits with 1 before any PowerShell session is created.
            if (args.Length == 0)
            {
                Console.Error.WriteLine("Usage: PowerShellScriptRunner path/to/script.ps1");
                return 1;
            }

            using (PowerShell shell = PowerShell.Create())
            {
                List<string> lines = shell.AddScript(File.ReadAllText(args[0])).Invoke().GetStrings().ToList();
                Console.WriteLine(lines.TrimToFormat().ReduceToString());
                // Falls back to 0 when no output line parses as an int.
                return lines.TryFindLastNumber() ?? 0;
            }
        }
    }
}
