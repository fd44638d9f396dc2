using System;
using System.Diagnostics;
using System.IO;

namespace TestSupport
{
    /// <summary>
    /// Catches the web pages the code opens with Process.Start(url). The shell tries the address as
    /// a program in the current folder before it hands it to a browser (Mono 6.8 does not get as far
    /// as the browser), so a program at that address below the current folder writes down each page
    /// it is asked to open.
    /// </summary>
    public static class WebPages
    {
        static string oldFolder;

        /// <summary>Catches each of these addresses; returns the file the pages opened are written to.</summary>
        public static string Catch(string folder, params string[] addresses)
        {
            string log = Path.Combine(folder, "opened.txt");
            foreach (string address in addresses)
            {
                string program = Path.Combine(folder, address.Replace("://", ":/"));
                Directory.CreateDirectory(Path.GetDirectoryName(program));
                WriteProgram(program, "echo '" + address + "' \"$@\" >> '" + log + "'");
            }
            if (oldFolder == null) oldFolder = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(folder);
            return log;
        }

        public static void Release()
        {
            if (oldFolder != null) Directory.SetCurrentDirectory(oldFolder);
            oldFolder = null;
        }

        /// <summary>What was opened so far (waits a little for the shell to open the page expected).</summary>
        public static string Opened(string log, string expected = "")
        {
            for (int i = 0; i < 50 && !(File.Exists(log) && File.ReadAllText(log).Contains(expected)); i++)
                System.Threading.Thread.Sleep(100);
            return File.Exists(log) ? File.ReadAllText(log) : "";
        }

        public static void WriteProgram(string path, string body)
        {
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            Process.Start("chmod", "+x '" + path + "'").WaitForExit();
        }
    }
}
