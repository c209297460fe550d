using TelbeRix.Data;
using System;
using System.IO;
using System.Net;
using System.Text;

namespace TelbeRix.Tools
{
    class Patching
    {
        public static void PatchPhotonAddresses(RRManifestInfo minfo, ServerInfo sinfo)
        {
            string workspace = "GameFiles\\" + minfo.ManifestString + "\\Recroom_Release_Data\\resources.assets";
            using (BinaryWriter bw = new BinaryWriter(new FileStream(workspace, FileMode.Open)))
            {
                bw.BaseStream.Position = minfo.ManifestPatchInfo.PUNAppIDOffset;
                if (sinfo.PhotonAppID.Length == Config.photonTemplate.Length)
                {
                    bw.Write(Encoding.ASCII.GetBytes(sinfo.PhotonAppID));
                }
                bw.BaseStream.Position = minfo.ManifestPatchInfo.VoiceAppIDOffset;
                if (sinfo.PhotonVoiceID.Length == Config.photonTemplate.Length)
                {
                    bw.Write(Encoding.ASCII.GetBytes(sinfo.PhotonVoiceID));
                }
            }
        }

        public static void DownloadPatchedAssembly(RRManifestInfo minfo, ServerInfo sinfo)
        {
            if (minfo.ManifestPatchInfo.AssemmblyURL != "")
            {
                string workspace = "GameFiles\\" + minfo.ManifestString + "\\Recroom_Release_Data\\Managed\\Assembly-CSharp.dll";
                string AssemblyHash = Hashing.CalculateMD5(workspace);
                Console.WriteLine("Assembly Hash: " + AssemblyHash);
                if (AssemblyHash != minfo.ManifestPatchInfo.AssemmblyHash)
                {
                    using (WebClient wc = new WebClient())
                    {
                        Console.WriteLine("Downloading Assembly...");
                        wc.DownloadFile(minfo.ManifestPatchInfo.AssemmblyURL, workspace);
                    }
                }
            }
        }

    }
}
