using TelbeRix.Tools;

namespace TelbeRix.Data
{
    class ServerSoftwareHash
    {
        public string ServerName { get; set; }
        public string ServerHash { get; set; }

        public static string CalculateMD5(string ServerName)
        {
            return Hashing.CalculateMD5(Config.ServerPath + ServerName + ".exe");
        }
    }
}
