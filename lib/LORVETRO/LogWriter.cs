using System;
using System.Configuration;
using System.IO;
using System.Web.Hosting;

namespace LORVETRO
{
    /// <summary>Appends the site's errors to the log file that the LogFile setting names.</summary>
    public static class LogWriter
    {
        public static void WriteLog(string source, string method, string message)
        {
            string path = HostingEnvironment.MapPath(ConfigurationManager.AppSettings["LogFile"]);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.AppendAllText(path, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "\t" + source + "\t" + method + "\t" + message + Environment.NewLine);
        }
    }
}
