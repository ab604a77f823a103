// Stand-in for the bundled whole-shop collector programs TmTbZdcj\TbTmCaiji.exe and PddZdcj\PddCaiji.exe, which
// 整店采集 (Fm_ZdCaiji) starts with the account's arguments. It writes the arguments it was started with, one a
// line, to args.txt in its own folder and ends. run.sh puts it at both paths under the working folder.
using System;
using System.IO;

namespace ZdCaiji
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            // The program starts it by a path with backslashes (under Mono with MONO_IOMAP=all), so its folder is
            // taken from its own path with either separator.
            string folder = Path.GetDirectoryName(typeof(Program).Assembly.Location.Replace('\\', '/'));
            File.WriteAllLines(Path.Combine(folder, "args.txt"), args);
        }
    }
}
