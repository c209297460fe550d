using Newtonsoft.Json;
using TelbeRix.Data;
using TelbeRix.Properties;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;

namespace TelbeRix.Tools
{
    class Setup
    {

        public static void SetupSoftware()
        {
            using (WebClient wc = new WebClient())
            {
                string json = wc.DownloadString(Settings.Default.FileRepositoryURL + "main/Servers/ManifestInfoList.json");
                Config.ManifestInfoList = JsonConvert.DeserializeObject<List<RRManifestInfo>>(json);
                json = wc.DownloadString(Settings.Default.FileRepositoryURL + "main/Servers/ServerSoftwareHashes.json");
                Config.ServerSoftwareHashes = JsonConvert.DeserializeObject<List<ServerSoftwareHash>>(json);
            }

            foreach (ServerSoftwareHash sSoftHash in Config.ServerSoftwareHashes)
            {
                
                if (!File.Exists(Config.ServerPath + sSoftHash.ServerName + ".exe"))
                {
                    //File Does not exist, just download it.
                    Setup.DownloadServer(sSoftHash.ServerName);
                }
                else
                {
                    //Calculate the checksum and compare to see if its the same.
                    string checksum = ServerSoftwareHash.CalculateMD5(sSoftHash.ServerName);
                    if (sSoftHash.ServerHash != checksum)
                    {
                        Setup.DownloadServer(sSoftHash.ServerName);
                    }
                }
            }
            if (!File.Exists(Config.ServerPath + "Newtonsoft.Json.dll"))
            {
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile(Settings.Default.AttachmentHostURL + "842055832438964244/Newtonsoft.Json.dll", Config.ServerPath+"Newtonsoft.Json.dll");
                }
            }
            if (!File.Exists(Config.ServerPath + "websocket-sharp.dll"))
            {
                using (WebClient wc = new WebClient())
                {
                    wc.DownloadFile(Settings.Default.AttachmentHostURL + "842055827912392704/websocket-sharp.dll", Config.ServerPath + "websocket-sharp.dll");
                }
            }
            
            string filePath = Config.AppDataPath + "\\ServerList.json";
            Config.ServerList = new List<ServerInfo>();
            if (File.Exists(filePath))
            {
                //load the file
                string readfile = File.ReadAllText(filePath);
                Config.ServerList = JsonConvert.DeserializeObject<List<ServerInfo>>(readfile);
            }
        }

        public static void DownloadServer(string serverName)
        {
            using (WebClient wc = new WebClient())
            {
                wc.DownloadFile(Settings.Default.FileRepositoryURL + "raw/main/Servers/"+ serverName+".exe", Config.ServerPath+serverName+".exe");
            }
        }

        public static bool HasRequiredFiles(RRManifestInfo minfo)
        {
            bool hasAllFiles = true;
            if (!File.Exists("GameFiles\\" + minfo.ManifestString + "\\Recroom_Release_Data\\resources.assets"))
            {
                hasAllFiles = false;
            }

            if (!File.Exists("GameFiles\\" + minfo.ManifestString + "\\Recroom_Release_Data\\Managed\\Assembly-CSharp.dll"))
            {
                hasAllFiles = false;
            }

            if (!File.Exists("GameFiles\\" + minfo.ManifestString + "\\Recroom_Release.exe"))
            {
                hasAllFiles = false;
            }

            return hasAllFiles;
        }

        public static void LaunchGame(RRManifestInfo minfo)
        {
            string rrExePath = "GameFiles\\"+minfo.ManifestString+"\\Recroom_Release.exe";
            string steam_appidPath = "GameFiles\\" + minfo.ManifestString + "\\steam_appid.txt";
            File.WriteAllText(steam_appidPath, "471710");

            Process proc = new Process();

            proc.StartInfo.WindowStyle = ProcessWindowStyle.Normal;
            proc.StartInfo.FileName = rrExePath;
            proc.StartInfo.UseShellExecute = false;
            proc.StartInfo.RedirectStandardOutput = false;
            proc.StartInfo.RedirectStandardError = false;
            proc.Start();
        }
    }
}
