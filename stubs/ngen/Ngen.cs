// ngen.exe stand-in: takes `install "<assembly>"` as the runtime's ngen does and hands the
// assembly on to Mono's ahead-of-time compiler (`mono --aot`), which writes the native image
// beside it. Nothing more.
using System;
using System.Diagnostics;

namespace Ngen
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            if (args.Length != 2 || args[0] != "install")
            {
                Console.Error.WriteLine("usage: ngen.exe install \"<assembly>\"");
                return 2;
            }
            var start = new ProcessStartInfo("mono", "--aot \"" + args[1] + "\"") { UseShellExecute = false };
            using (Process aot = Process.Start(start))
            {
                aot.WaitForExit();
                return aot.ExitCode;
            }
        }
    }
}
