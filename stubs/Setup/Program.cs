// Stands in for the client's setup program (on the maker's update server, which
// can't be had here). Shopconnect.ProcessKlientVersionUpdate40 (Web → Instalovat novou verzi)
// downloads it to <temp>/FentaNex/, starts it with the program's path in quotes
// and closes the program. This stand-in installs nothing: it appends what it was given (time, its
// own path, the arguments) as a line to setup-log.txt beside itself and starts the program again.
//
// Usage: Setup "<path of the program to start again>"
using System;
using System.Diagnostics;
using System.IO;

namespace Setup
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            string strExe = typeof(Program).Assembly.Location;
            File.AppendAllText(Path.Combine(Path.GetDirectoryName(strExe), "setup-log.txt"),
                DateTime.Now.ToString("s") + " " + strExe + " " + string.Join(" ", Array.ConvertAll(args, a => "\"" + a + "\"")) + Environment.NewLine);
            if (args.Length == 0)
                return 2;
            Process.Start(args[0]);
            return 0;
        }
    }
}
