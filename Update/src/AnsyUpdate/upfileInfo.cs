namespace AnsyUpdate
{
    /// <summary>
    /// 升级列表中的一行：deal|url|temppath|path
    /// </summary>
    public class upfileInfo
    {
        /// <summary>
        /// 处理方式：add、update、del、run、needClose、reg、Cancel、ApkInstall
        /// </summary>
        public string Deal { get; set; }
        /// <summary>
        /// 下载地址；reg 时为 HKEY_LOCAL_MACHINE 下的注册表路径
        /// </summary>
        public string Url { get; set; }
        /// <summary>
        /// 下载保存的位置，相对于升级程序目录，以 \ 开头
        /// </summary>
        public string TempPath { get; set; }
        /// <summary>
        /// 目标位置，相对于升级程序目录，以 \ 开头；reg 时为写入的值
        /// </summary>
        public string Path { get; set; }

        /// <summary>
        /// 解析一行，不是四段时返回 null
        /// </summary>
        public static upfileInfo TryParse(string line)
        {
            string[] fields = line.Split('|');
            if (fields.Length != 4)
            {
                return null;
            }
            upfileInfo info = new upfileInfo();
            info.Deal = fields[0];
            info.Url = fields[1];
            info.TempPath = fields[2];
            info.Path = fields[3];
            return info;
        }

        public override string ToString()
        {
            return string.Join("|", Deal, Url, TempPath, Path);
        }
    }
}
