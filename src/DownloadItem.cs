namespace DorriRel
{
    /// <summary>
    /// One file of an update: where it is downloaded from, and the paths it takes on the way in.
    /// </summary>
    internal class DownloadItem
    {
        public string DownloadLink { get; set; }

        public string Rename { get; set; }

        public string TempPath { get; set; }

        public string FinalPath { get; set; }

        /// <summary>
        /// The download has completed once its temporary path is recorded.
        /// </summary>
        public bool IsFinish
        {
            get { return !string.IsNullOrEmpty(TempPath); }
        }
    }
}
