using System;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace Facts.Tests
{
    /// <summary>Runs the app on the launcher, as a user does, and reads what it prints.</summary>
    static class App
    {
        /// <summary>A new files folder, inside a folder of its own (the app writes beside it).</summary>
        public static string NewFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "facts-tests", Guid.NewGuid().ToString("N"), "files")).FullName;
        }

        /// <summary>Starts the app with this files folder and Parse store (by default an empty one).</summary>
        public static Process Start(string files, string store)
        {
            var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Launcher.dll"));
            start.ArgumentList.Add(files);
            start.Environment["PARSE_STORE"] = store ?? Path.GetDirectoryName(files);
            return Process.Start(start);
        }

        /// <summary>
        /// Starts the app, types the commands and quits. Item 0 is what the start printed, item i
        /// what command i printed.
        /// </summary>
        public static string[] Run(string files, string store, params string[] commands)
        {
            using (var process = Start(files, store))
            {
                process.StandardInput.Write(string.Join("\n", commands) + "\n");
                process.StandardInput.Close();
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output.Split("\n> ");
            }
        }

        /// <summary>The text of the fact shown in the pager.</summary>
        public static string Fact(string screen)
        {
            var line = screen.Split('\n').First(l => l.Contains("itemTextView"));
            return line.Substring(line.IndexOf('"') + 1).TrimEnd('"');
        }
    }
}
