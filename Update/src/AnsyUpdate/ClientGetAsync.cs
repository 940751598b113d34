/*
 * Carries one asynchronous download from its response callback to a thread that polls its
 * progress. RespCallback expects its RequestState as the AsyncState of the result. It ends the
 * request, streams the body into SavePath and updates the byte counts as it goes. When it returns,
 * exactly one of Finished or Error has been set.
 */
using System;
using System.IO;
using System.Net;

namespace AnsyUpdate
{
    /// <summary>
    /// 一次异步下载的状态，由 FrmMain.Run 轮询
    /// </summary>
    public class RequestState
    {
        public WebRequest Request;
        /// <summary>
        /// Volatile because the callback thread writes these fields while another thread reads
        /// them.
        /// </summary>
        public volatile bool Finished;
        public volatile bool Error;
        /// <summary>
        /// 文件总长度，未知时为 0
        /// </summary>
        public volatile int len;
        /// <summary>
        /// 已写入的长度
        /// </summary>
        public volatile int NowLen;
        private string savePath;

        public RequestState(string savePath)
        {
            this.savePath = savePath;
        }

        public string SavePath
        {
            get { return savePath; }
        }
    }

    /// <summary>
    /// 异步下载回调
    /// </summary>
    public static class ClientGetAsync
    {
        /// <summary>
        /// 置为 true 时停止读取
        /// </summary>
        public static bool IsCancel;

        public static void RespCallback(IAsyncResult ar)
        {
            RequestState rs = (RequestState)ar.AsyncState;
            try
            {
                // The three usings dispose the file, body and response in reverse order;
                // FileMode.Create truncates any existing file at SavePath.
                using (WebResponse response = rs.Request.EndGetResponse(ar))
                using (Stream body = response.GetResponseStream())
                using (FileStream file = new FileStream(rs.SavePath, FileMode.Create, FileAccess.Write))
                {
                    // ContentLength is -1 when the server sends no length, so len stays 0 in that
                    // case.
                    if (response.ContentLength > 0)
                    {
                        rs.len = (int)response.ContentLength;
                    }
                    byte[] buffer = new byte[8192];
                    int read;
                    // IsCancel is checked before every read, so a cancel stops at the next
                    // 8192-byte chunk and keeps what was already written.
                    while (!IsCancel && (read = body.Read(buffer, 0, buffer.Length)) > 0)
                    {
                        file.Write(buffer, 0, read);
                        rs.NowLen += read;
                    }
                }
                // Set after the using block, so the file is closed by the time a poller sees
                // Finished; this also happens after a cancel.
                rs.Finished = true;
            }
            catch
            {
                // Any failure, including opening the file, sets Error and leaves Finished false.
                rs.Error = true;
            }
        }
    }
}
