// Stand-in for the game's server software, which can't be had here. Server.LaunchServer starts it
// with the selected server's region; it writes the arguments it was given to arguments.txt beside
// itself and exits.
using System.IO;
using System.Reflection;

namespace GameServer
{
    static class Program
    {
        static void Main(string[] args)
        {
            string folder = Path.GetDirectoryName(Assembly.GetEntryAssembly().Location);
            File.WriteAllText(Path.Combine(folder, "arguments.txt"), string.Join(" ", args));
        }
    }
}
