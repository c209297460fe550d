namespace TelbeRix.Data
{
    class RRManifestInfo
    {
        /// <summary>
        /// The string that represents the "MANIFEST_ID" that is used with DepotDownloader.
        /// </summary>
        public string ManifestString { get; set; }
        /// <summary>
        /// The friendly name that is diplayed by the launchers UI.
        /// </summary>
        public string FriendlyName { get; set; }
        /// <summary>
        /// Contains patching information we use for patching the game to connect to a server.
        /// </summary>
        public PatchInfo ManifestPatchInfo { get; set; }
        /// <summary>
        /// If true, will launch a .NET Serverside application.
        /// </summary>
        public bool RequiresRecNet { get; set; }
        /// <summary>
        /// The name of the recnet server.
        /// </summary>
        public string ServerName { get; set; }

    }
}
