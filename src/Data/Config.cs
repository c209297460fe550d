using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;

namespace TelbeRix.Data
{
    class Config
    {

        public static string photonTemplate = "00000000-0000-0000-0000-000000000000";
        public static ServerInfo selectedServerInfo = null;
        public static RRManifestInfo selectedManifestInfo = null;
        public static string AppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "RecModsReturn!");
        public static string ServerPath
        {
            get
            {
                string path = AppDataPath + "\\Servers\\";
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path);
                return path;
            }
        }
        public static List<ServerInfo> ServerList = new List<ServerInfo>();

        public static List<RRManifestInfo> ManifestInfoList = new List<RRManifestInfo>();
        public static List<ServerSoftwareHash> ServerSoftwareHashes = new List<ServerSoftwareHash>();


        public static void AddServer(ServerInfo serverinfo)
        {
            ServerList.Add(serverinfo);
            SaveServerList();
        }

        public static void SaveServerList()
        {
            string filePath = AppDataPath + "\\ServerList.json";
            string json = JsonConvert.SerializeObject(ServerList);
            File.WriteAllText(filePath, json);
        }

    }
}
