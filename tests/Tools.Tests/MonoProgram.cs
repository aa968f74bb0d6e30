using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace Tools.Tests
{
    /// <summary>Runs a program of the build under Mono, as its README start command does, and returns what it printed.</summary>
    internal static class MonoProgram
    {
        public static string RepoRoot
        {
            get
            {
                var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
                while (!Directory.Exists(Path.Combine(dir.FullName, "stubs")))
                {
                    dir = dir.Parent;
                }
                return dir.FullName;
            }
        }

        public static string Run(string exe, string args, string input, IDictionary<string, string> environment)
        {
            var psi = new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, exe) + "\" " + args)
            {
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
            };
            foreach (var pair in environment)
            {
                psi.EnvironmentVariables[pair.Key] = pair.Value;
            }
            using (var process = Process.Start(psi))
            {
                process.StandardInput.Write(input);
                process.StandardInput.Close();
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
                process.WaitForExit(60000);
                return output;
            }
        }
    }
}
