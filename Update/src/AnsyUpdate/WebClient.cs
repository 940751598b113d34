/*
 * Downloads a file synchronously and reports success as a bool instead of throwing.
 */
using System;

namespace AnsyUpdate
{
    /// <summary>
    /// 同步下载
    /// </summary>
    public static class WebClient
    {
        /// <summary>
        /// 下载 url 到 savePath，成功返回 true，失败返回 false
        /// </summary>
        public static bool DownFile(string url, string savePath)
        {
            try
            {
                // The fully qualified name is needed because this static class is itself named
                // WebClient.
                using (System.Net.WebClient client = new System.Net.WebClient())
                {
                    client.DownloadFile(url, savePath);
                }
                return true;
            }
            catch
            {
                // Any exception, from the network or from writing the file, becomes false.
                return false;
            }
        }
    }
}
