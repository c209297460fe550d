using TelbeRix.Data;
using System;
using System.Diagnostics;

namespace TelbeRix.Tools
{
    class Server
    {
        public static void LaunchServer(string ServerName)
        {
            Console.WriteLine(ServerSoftwareHash.CalculateMD5(ServerName));
            string serverPath = Config.ServerPath + ServerName + ".exe";

            Process proc = new Process();

            proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            proc.StartInfo.FileName = serverPath;
            proc.StartInfo.Arguments = Config.selectedServerInfo.RegionID;
            proc.StartInfo.UseShellExecute = true;
            proc.StartInfo.RedirectStandardOutput = false;
            proc.StartInfo.RedirectStandardError = false;

            if (Environment.OSVersion.Version.Major >= 6)
            {
                proc.StartInfo.Verb = "runas";
            }
            proc.Start();
        }
    }

}
