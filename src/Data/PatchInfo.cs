namespace TelbeRix.Data
{
    class PatchInfo
    {
        public string AssemmblyURL { get; set; }
        public string AssemmblyHash { get; set; }

        public long PUNAppIDOffset { get; set; }
        public long VoiceAppIDOffset { get; set; }

    }
}
