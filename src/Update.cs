namespace DorriRel {
    /// <summary>
    /// Error is 0, so a default LogLevels value is Error.
    /// </summary>
    public enum LogLevels {
        Error = 0,
        Info = 1
    }

    public enum LogTypes {
        Update = 0,
    }

    /// <summary>
    /// Accessory arrays are read as parallel lists: an index in AccessoryRename gives the name for
    /// the link at the same index in AccessoryDownloadLink.
    /// </summary>
    public class UpdateInfo {

        /// <summary>
        /// 名称，名称附带版本号
        /// </summary>
        public string FileVersion { get; set; }

        /// <summary>
        /// 下载地址
        /// </summary>
        public string DownloadLink { get; set; }

        /// <summary>
        /// 更改名像名字
        /// </summary>
        public string Rename { get; set; }


        /// <summary>
        /// 辅助文档下载地址 例如头文件，json等
        /// </summary>
        public string[] AccessoryDownloadLink { get; set; }

        /// <summary>
        /// 辅助文档改成相应的名称
        /// </summary>
        public string[] AccessoryRename { get; set; }




    }
}
