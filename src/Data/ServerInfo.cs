namespace TelbeRix.Data
{
    class ServerInfo
    {
        /// <summary>
        /// The DepotDownloader manifest string.
        /// </summary>
        public string ManifestToUse { get; set; }
        /// <summary>
        /// The name of the server shown in the server list.
        /// </summary>
        public string ServerName { get; set; }
        /// <summary>
        /// UUID of the Photon Servers Application ID.
        /// </summary>
        public string PhotonAppID { get; set; }
        /// <summary>
        /// UUID of the Photon-Voice Servers AppID.
        /// </summary>
        public string PhotonVoiceID { get; set; }
        /// <summary>
        /// Determines which region you are connected to. Passed to the server application on launch.
        /// </summary>
        public string RegionID { get; set; }
    }
}
