using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using TelbeRix.Data;
using TelbeRix.Properties;
using TelbeRix.Tools;
using Xunit;

namespace TelbeRix.Tests
{
    // One class, so that the tests of the static Config run one after another.
    public class LauncherTests
    {
        const string AppId = "11111111-2222-3333-4444-555555555555";
        const string VoiceId = "66666666-7777-8888-9999-000000000000";

        /// <summary>
        /// Runs once for the class: both download URLs point at the local file host, so setup and
        /// patching never leave the machine.
        /// </summary>
        static LauncherTests()
        {
            FileHost.Program.Start();
            Settings.Default["FileRepositoryURL"] = FileHost.Program.Address;
            Settings.Default["AttachmentHostURL"] = FileHost.Program.Address;
        }

        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own empty temp folder as
        /// current directory and AppDataPath, and relative "GameFiles" paths resolve inside it.
        /// </summary>
        public LauncherTests()
        {
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            Directory.SetCurrentDirectory(folder);
            Config.AppDataPath = folder;
        }

        [Fact]
        public void PatchPhotonAddressesWritesOnlyIdsOfTheTemplatesLength()
        {
            RRManifestInfo version = new RRManifestInfo() { ManifestString = "42", ManifestPatchInfo = new PatchInfo() { PUNAppIDOffset = 16, VoiceAppIDOffset = 64 } };
            LayOutGameFiles(version);

            // The voice ID is not a GUID, so it is not written and the template stays at offset
            // 64.
            Patching.PatchPhotonAddresses(version, new ServerInfo() { PhotonAppID = AppId, PhotonVoiceID = "not-a-guid" });

            Assert.Equal(AppId, ReadId(version, 16));
            Assert.Equal(Config.photonTemplate, ReadId(version, 64));
            // Mono's File.Exists does not map a relative Windows path, even with MONO_IOMAP=all: only the
            // missing-file case of HasRequiredFiles can be shown here.
            File.Delete(Path.Combine("GameFiles", "42", "Recroom_Release.exe"));
            Assert.False(Setup.HasRequiredFiles(version));
        }

        [Fact]
        public void SetupSoftwareFetchesVersionsAndServersAndLoadsTheSavedServers()
        {
            Config.ServerList = new List<ServerInfo>();
            Config.AddServer(new ServerInfo() { ManifestToUse = "1000000000000000001", ServerName = "First", PhotonAppID = AppId, PhotonVoiceID = VoiceId, RegionID = "EU" });
            Config.AddServer(new ServerInfo() { ManifestToUse = "1000000000000000002", ServerName = "Second", PhotonAppID = VoiceId, PhotonVoiceID = AppId, RegionID = "US" });
            // The list is cleared after the snapshot, so the final comparison passes only if
            // SetupSoftware loads the saved servers back.
            string saved = JsonConvert.SerializeObject(Config.ServerList);
            Config.ServerList = new List<ServerInfo>();

            Setup.SetupSoftware();

            Assert.Equal(new[] { "1000000000000000001", "1000000000000000002" }, Config.ManifestInfoList.Select(v => v.ManifestString));
            string hash = Config.ServerSoftwareHashes.Single(h => h.ServerName == "StandInServer").ServerHash;
            Assert.Equal(hash, ServerSoftwareHash.CalculateMD5("StandInServer"));
            Assert.True(File.Exists(Path.Combine(Config.AppDataPath, "Servers", "Newtonsoft.Json.dll")));
            Assert.True(File.Exists(Path.Combine(Config.AppDataPath, "Servers", "websocket-sharp.dll")));
            Assert.Equal(saved, JsonConvert.SerializeObject(Config.ServerList));

            // Changed contents must be replaced by the second SetupSoftware, or the hash check
            // below fails.
            File.WriteAllText(Path.Combine(Config.AppDataPath, "Servers", "StandInServer.exe"), "outdated");
            Setup.SetupSoftware();
            Assert.Equal(hash, ServerSoftwareHash.CalculateMD5("StandInServer"));
        }

        [Fact]
        public void LaunchPatchesTheGameAndStartsTheVersionsServerWithTheRegion()
        {
            Setup.SetupSoftware();
            RRManifestInfo version = Config.ManifestInfoList.First(v => v.RequiresRecNet);
            Config.selectedServerInfo = new ServerInfo() { ManifestToUse = version.ManifestString, ServerName = "Mine", PhotonAppID = AppId, PhotonVoiceID = VoiceId, RegionID = "CN" };
            LayOutGameFiles(version);

            Patching.DownloadPatchedAssembly(version, Config.selectedServerInfo);
            Patching.PatchPhotonAddresses(version, Config.selectedServerInfo);
            Server.LaunchServer(version.ServerName);

            string assembly = Path.Combine("GameFiles", version.ManifestString, "Recroom_Release_Data", "Managed", "Assembly-CSharp.dll");
            Assert.Equal(version.ManifestPatchInfo.AssemmblyHash, Hashing.CalculateMD5(assembly));
            Assert.Equal(AppId, ReadId(version, version.ManifestPatchInfo.PUNAppIDOffset));
            Assert.Equal(VoiceId, ReadId(version, version.ManifestPatchInfo.VoiceAppIDOffset));
            string arguments = Path.Combine(Config.AppDataPath, "Servers", "arguments.txt");
            // The server writes its arguments on its own, so poll up to 100 × 100 ms = 10 s until
            // the file exists and is non-empty.
            for (int i = 0; i < 100 && !(File.Exists(arguments) && new FileInfo(arguments).Length > 0); i++)
                Thread.Sleep(100);
            Assert.Equal("CN", File.ReadAllText(arguments));
        }

        static void LayOutGameFiles(RRManifestInfo version)
        {
            string data = Path.Combine("GameFiles", version.ManifestString, "Recroom_Release_Data");
            Directory.CreateDirectory(Path.Combine(data, "Managed"));
            // With a 36-character template, the IDs fill bytes 16–51 and 64–99, which stay apart
            // and inside 128.
            byte[] assets = new byte[128];
            Encoding.ASCII.GetBytes(Config.photonTemplate).CopyTo(assets, version.ManifestPatchInfo.PUNAppIDOffset);
            Encoding.ASCII.GetBytes(Config.photonTemplate).CopyTo(assets, version.ManifestPatchInfo.VoiceAppIDOffset);
            File.WriteAllBytes(Path.Combine(data, "resources.assets"), assets);
            // Stale contents make the hash check prove that the patched assembly replaced this
            // file.
            File.WriteAllText(Path.Combine(data, "Managed", "Assembly-CSharp.dll"), "stale");
            File.WriteAllText(Path.Combine("GameFiles", version.ManifestString, "Recroom_Release.exe"), "game");
        }

        static string ReadId(RRManifestInfo version, long offset)
        {
            byte[] assets = File.ReadAllBytes(Path.Combine("GameFiles", version.ManifestString, "Recroom_Release_Data", "resources.assets"));
            // Reads exactly the template's length, so an ID of another length can never match.
            return Encoding.ASCII.GetString(assets, (int)offset, Config.photonTemplate.Length);
        }
    }
}
