// Shared by the stand-ins below (report engine, devices, SMS gateway): appends what they were sent under the program folder.
using System;
using System.IO;

namespace Outside
{
    static class Log
    {
        public static string Dir(string name)
        {
            string d = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, name);
            Directory.CreateDirectory(d);
            return d;
        }

        public static void Append(string folder, string file, string line)
        {
            lock (typeof(Log))
                File.AppendAllText(Path.Combine(Dir(folder), file), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + line + Environment.NewLine);
        }
    }
}
