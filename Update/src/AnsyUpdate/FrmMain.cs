/*
 * Runs a self-update in a small progress window: once the form loads, a one-shot timer starts Run
 * on a background thread, which downloads a line-based update list, parses each line into an
 * upfileInfo, and downloads each entry's file while polling a RequestState for progress. Progress
 * bars and the message label are updated through the Set* helpers, which marshal onto the UI
 * thread. After all downloads, p_Exited applies each entry by its Deal keyword (moving, deleting
 * or running files, writing registry values or ini lines) and then Start relaunches
 * Program.ReStartfile and kills this process. IsCancel, Finished and list are shared between the
 * UI thread, the worker thread and these steps.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Net;
using System.Text;

namespace AnsyUpdate
{
    public partial class FrmMain : FormBase
    {
        #region Ctor
        /// <summary>
        /// url is the address of the update list and PId is stored in Pid; strPath is taken from
        /// the application's base directory, and every local path below is built by appending to
        /// it.
        /// </summary>
        public FrmMain(string url,string PId)
        {
            InitializeComponent();
            this.Pid = PId;
            this.url = url;
            this.strPath = AppDomain.CurrentDomain.BaseDirectory;
        }
        #endregion
        #region Event
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The worker loop reads IsCancel between files and while polling a download, so it
            // stops at its next check; Start then relaunches the restart file and ends this
            // process.
            IsCancel = true;
            Thread.Sleep(1000);
            Start();
        }
        private void FrmMain_Load(object sender, EventArgs e)
        {
            // With the designer's 20 ms interval, the first tick starts the update thread shortly
            // after the form is shown.
            timer1.Enabled = true;

            // The Update folder holds the downloaded list file; an existing folder is emptied so
            // no file from an earlier run is left in it, and delete failures are swallowed.
            if (!Directory.Exists(strPath + "\\Update\\"))
            {
                Directory.CreateDirectory(strPath + "\\Update\\");
            }
            else
            {
                try
                {
                    string[] strs = Directory.GetFiles(strPath + "\\Update\\");
                    foreach (string s in strs)
                    {
                        File.Delete(s);
                    }
                }
                catch
                {
                }
            }
           // Stays false until all downloads succeed, so closing the window before then relaunches
           // the restart file and kills the process.
           Finished = false;
        }

        #endregion

        #region delegate Method
        /// <summary>
        /// Called from the worker thread; when off the UI thread it re-queues itself with
        /// BeginInvoke and returns at once, so the label changes later and asynchronously.
        /// Exceptions are swallowed.
        /// </summary>
        private void SetTextInfo(string strx)
        {
            try
            {
                if (this.LbMsg.InvokeRequired)
                {
                    SetTextCallback d = new SetTextCallback(SetTextInfo);
                    this.BeginInvoke(d, new object[] { strx });
                }
                else
                {
                    this.LbMsg.Text = strx;
                }
            }
            catch
            {
            } 
        }

        private void SetTotalMax(int max)
        {
            if (this.pbarTotal.InvokeRequired)
            {
                SetAllMaxPg d = new SetAllMaxPg(SetTotalMax);
                // SetAllMaxPg has the matching int signature, so it is reused for every integer
                // progress setter.
                this.pbarTotal.BeginInvoke(d, new object[] { max });
            }
            else
            {
                this.pbarTotal.Maximum = max;
            }
        }

        private void SetTotalValue(int val)
        {
            if (this.pbarTotal.InvokeRequired)
            {
                SetAllMaxPg d = new SetAllMaxPg(SetTotalValue);
                this.pbarTotal.BeginInvoke(d, new object[] { val });
            }
            else
            {
                this.pbarTotal.Value = val;
                // The percentage label is only written while the maximum is positive; the 0%
                // format multiplies by 100 and rounds, so 1 of 4 shows as "25%".
                if (pbarTotal.Maximum > 0)
                {
                    lblTotalProgress.Text = String.Format("{0:0%}", (double)val / (double)pbarTotal.Maximum);
                }
            }
        }

        private void SetCurrentMax(int max)
        {
            if (this.pbarCurrent.InvokeRequired)
            {
                SetAllMaxPg d = new SetAllMaxPg(SetCurrentMax);
                this.pbarCurrent.BeginInvoke(d, new object[] { max });
            }
            else
            {
                // Only assigns when the value differs, since Run calls this with 0 at the start of
                // each file and again with the real length once known.
                if (max != pbarCurrent.Maximum)
                {
                    this.pbarCurrent.Maximum = max;
                }
            }
        }

        private void SetCurrentValue(int val)
        {
            if (this.pbarCurrent.InvokeRequired)
            {
                SetAllMaxPg d = new SetAllMaxPg(SetCurrentValue);
                this.pbarCurrent.BeginInvoke(d, new object[] { val });
            }
            else
            {
                this.pbarCurrent.Value = val;
                if (pbarCurrent.Maximum > 0)
                {
                    lblCurrentProgress.Text = String.Format("{0:0%}", (double)val / (double)pbarCurrent.Maximum);
                }
            }
        }
        #endregion
        #region Method

        /// <summary>
        /// Worker-thread entry point. A null list from GetUpfile means the list download or parse
        /// failed, and the method ends with a failure message before any bar is set.
        /// </summary>
        protected void Run()
        {
            SetTextInfo("获取中...");
            List<upfileInfo> lst=GetUpfile();
            if (lst == null)
            {
                MessageBox.Show("升级失败，请重试");
                return;
            }
            // The total bar has one extra step and starts at 1, so the list fetch counts as done:
            // with 3 entries the maximum is 4, it begins at 25% and reaches 100% after the third
            // entry.
            SetTotalMax(lst.Count + 1);
            int i = 1;
            SetTotalValue(i);
            Uri httpUrl=null;
            int bSetMax = 0;
            try
            {
                bool flag = true;
                foreach (upfileInfo u in lst)
                {
                    flag = true;
                    if (this.IsCancel)
                    {
                        break;
                    }
                    // The value is reset before the maximum is lowered to 0 for the new file; the
                    // real maximum is set once rs.len becomes non-zero, guarded by bSetMax.
                    SetCurrentValue(0);
                    SetCurrentMax(0);
                    bSetMax = 0;
                    SetTextInfo(String.Format("下载第{0}个更新...共{1}个", i, lst.Count));
                    // Entries with Deal "del" or "reg" have nothing to download; they only advance
                    // the total bar here and are handled later in p_Exited.
                    if (u.Deal == "del")
                    {
                        //没下载,不处理
                        SetTextInfo(String.Format("第{0}个更新下载{2}...共{1}个", i, lst.Count, "完成"));
                        Thread.Sleep(50);
                        SetTotalValue(++i);
                        continue;
                    }
                    else if (u.Deal == "reg")
                    {
                        SetTextInfo(String.Format("第{0}个更新下载{2}...共{1}个", i, lst.Count, "完成"));
                        Thread.Sleep(50);
                        SetTotalValue(++i);
                        continue;
                    }
                    httpUrl = new Uri(u.Url);
                    wreq = System.Net.WebRequest.Create(httpUrl);
                    // The download target is the base directory plus the entry's TempPath;
                    // ClientGetAsync.RespCallback fills in the RequestState fields that this
                    // thread then polls every 10 ms.
                    rs = new RequestState(strPath + "\\" + u.TempPath);
                    rs.Request = wreq;
                    wreq.BeginGetResponse(new AsyncCallback(ClientGetAsync.RespCallback), rs);
                    if (rs != null)
                    {
                        while (!rs.Finished)
                        {
                            if (rs.Error)
                            {
                                flag = false;
                                // A failed download throws out of the whole loop into the catch
                                // below, so later entries are not downloaded, Finished stays false
                                // and DealWith is never reached.
                                throw new Exception("下载失败");
                            }
                            if (this.IsCancel == true)
                            {
                                // Sets the static cancel flag read by ClientGetAsync, then leaves
                                // the polling loop; the outer loop sees IsCancel on its next pass
                                // and stops.
                                ClientGetAsync.IsCancel = true;
                                break;
                            }
                            if (bSetMax == 0 && rs.len != 0)
                            {
                                bSetMax = 1;
                                SetCurrentMax(rs.len);
                            }
                            SetCurrentValue(rs.NowLen);
                            Thread.Sleep(10);
                        }
                    }
                    SetTextInfo(String.Format("第{0}个更新下载{2}...共{1}个", i, lst.Count, flag == true ? "完成" : "失败"));
                    Thread.Sleep(50);
                    SetTotalValue(++i);
                }
                if (!this.IsCancel)
                {
                    System.Windows.Forms.Application.DoEvents();
                    // Set before the files are applied, so the closing handler no longer
                    // relaunches and kills the process while DealWith runs.
                    Finished = true;
                    SetTextInfo("下载完成");
                    //处理更新文件
                    DealWith();
                }
                else
                {
                    SetTextInfo("取消升级");
                }
            }
            catch (Exception e)
            {
                string err = e.Message;
                MessageBox.Show("升级失败，请重试");
            }
        }

        private delegate void MeClose();
        /// <summary>
        /// Can be called from any thread; off the UI thread it queues itself with BeginInvoke and
        /// the form is disposed later on the UI thread.
        /// </summary>
        protected void Mclose()
        {
            if(this.InvokeRequired)
            {
                MeClose d = new MeClose(Mclose);
                this.BeginInvoke(d);
            }
            else
            {
                Dispose(true);
            }
        }
        #endregion

        private void timer1_Tick(object sender, EventArgs e)
        {
            // Disabled first so the timer fires once and only one update thread is ever started.
            timer1.Enabled = false;
            Thread th = new Thread(new ThreadStart(Run));
            th.Start();
        }

        #region Update
        /// <summary>
        /// Filled by GetUpfile and read again by p_Exited, so both work from the same parsed
        /// entries.
        /// </summary>
        List<upfileInfo> list = new List<upfileInfo>();
        private string strPath;
        private bool Finished ;
        /// <summary>
        /// 获取升级文件列表
        /// </summary>
        public List<upfileInfo> GetUpfile()
        {
            list = new List<upfileInfo>();
            // The list file is saved under Update with the file name taken from the url; any old
            // copy is deleted first so a failed download cannot leave a stale list to be parsed.
            string savePath = strPath + "\\Update\\" + Path.GetFileName(url);
            if (File.Exists(savePath))
            {
                File.Delete(savePath);
            }
            bool down = WebClient.DownFile(url, savePath);

            try
            {
                if (down)
                {
                    Thread.Sleep(300);
                    using (StreamReader sr = new StreamReader(strPath + "\\Update\\" + Path.GetFileName(url), Encoding.UTF8))
                    {
                        string s = null;
                        while ((s = sr.ReadLine()) != null)
                        {
                            // Blank lines are skipped; each other line becomes one entry through
                            // upfileInfo.TryParse. A list with no entries returns an empty,
                            // non-null list.
                            if (s.Length > 0)
                            {
                                list.Add(upfileInfo.TryParse(s));
                            }
                        }
                        sr.Close();
                    }

                }
                else
                {
                    list = null;
                }
            }
            catch
            {
                // Any read or parse exception turns the whole result into null, which Run reports
                // as a failed upgrade.
                list = null;
            }
            return list;
        }
        /// <summary>
        /// 处理文件
        /// </summary>
        public void DealWith()
        {
            SetTextInfo("更新中...");
            p_Exited();
        }
        /// <summary>
        /// 启动FAFA
        /// </summary>
        public void Start()
        {
            try
            {
                if (Program.ReStartfile != null)
                {
                    // The restart file is given the argument "ReInstall" only when an ApkInstall
                    // entry was applied; this process is then killed, so nothing after this call
                    // runs.
                    ProcessStartInfo startInfo = new ProcessStartInfo(strPath + Program.ReStartfile, IsNeedApk ? "ReInstall" : "");
                    System.Diagnostics.Process.Start(startInfo);
                }
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
            catch
            {
                System.Windows.Forms.MessageBox.Show("启动FAFA程序失败", "友情提示");
                // Reached if starting the restart file or killing the process throws; the form is
                // then disposed instead.
                this.Mclose();
            }
        }

        public void Start(string strPath)
        {
            try
            {
                ProcessStartInfo startInfo = new ProcessStartInfo(strPath, "");
                // Blocks until the started program exits; any exception goes on to the caller,
                // where p_Exited's catch shows it.
                System.Diagnostics.Process.Start(startInfo).WaitForExit();
            }
            catch
            {
                throw;
            }
        }


        /// <summary>
        /// 下载完成，替换文件
        /// </summary>
        private void p_Exited()
        {
            try
            {
                if (list != null)
                {
                    ArrayList move = new ArrayList();
                    string src = strPath + "\\";
                    string dest = string.Empty;
                    string localPath = string.Empty;
                    foreach (upfileInfo upInfo in list)
                    {
                        // dest is the downloaded copy under the base directory and localPath is
                        // where the file is installed.
                        dest = strPath + upInfo.TempPath;
                        localPath = strPath + upInfo.Path;
                        switch (upInfo.Deal)
                        {
                            case "add"://增加/替换
                            case "update":
                                if (File.Exists(localPath))
                                {
                                    File.Delete(localPath);
                                }
                                if (!Directory.Exists(Path.GetDirectoryName(localPath)))
                                {
                                    Directory.CreateDirectory(Path.GetDirectoryName(localPath)); 
                                }
                                // Any existing target is deleted and missing folders are created
                                // first, because File.Move does not overwrite an existing file.
                                File.Move(dest, localPath);
                                break;
                            case "Cancel"://取消升级
                                {
                                    // These files are only recorded, one "temp|target" line per
                                    // entry, for move_file.ini; collapsing doubled separators
                                    // turns "C:\App\\tmp\a.dll" into "C:\App\tmp\a.dll".
                                    string str = dest + "|" + localPath;
                                    str = str.Replace("\\\\", "\\");
                                    move.Add(str);
                                }
                                break;
                            case "del"://删除旧文件
                                if (File.Exists(localPath))
                                {
                                    File.Delete(localPath);
                                }
                                break;
                            case "run": //运行并删除文件 temppath 为服务端文件
                                // The downloaded program runs to completion before its temporary
                                // file is deleted and the next entry is handled.
                                Start(dest);
                                if (File.Exists(dest))
                                {
                                    File.Delete(dest);
                                }
                                break;
                            case "needClose":
                                // Appends the entry's text form to nc.ini in the system default
                                // encoding; the file is opened in append mode, so lines from
                                // earlier runs stay.
                                using (StreamWriter sw = new StreamWriter(strPath + "\\nc.ini", true, Encoding.Default))
                                {
                                    sw.WriteLine(upInfo.ToString());
                                    sw.Flush();
                                }
                                break;
                            case "reg":
                                // For reg entries Url holds the registry path and Path holds the
                                // value to write.
                                DealReg(upInfo.Url, upInfo.Path);
                                break;
                            case "ApkInstall":
                                if (File.Exists(localPath))
                                {
                                    File.Delete(localPath);
                                }
                                if (!Directory.Exists(Path.GetDirectoryName(localPath)))
                                {
                                    Directory.CreateDirectory(Path.GetDirectoryName(localPath));
                                }
                                File.Move(dest, localPath);
                                IsNeedApk = true;
                                break;
                        }
                    }
                    Thread.Sleep(100);
                    // The list file is removed only after every entry has been applied; an
                    // exception on any entry skips this and the restart, showing the error
                    // instead.
                    File.Delete(strPath + "\\Update\\" + Path.GetFileName(url));
                    if (move.Count > 0)
                    {
                        // CreateText overwrites any earlier move_file.ini with the lines collected
                        // in this run.
                        var CancelList = System.IO.File.CreateText(strPath + "\\Update\\move_file.ini");
                        for (int p = 0; p < move.Count; p++)
                        {
                            CancelList.WriteLine(move[p]);                        
                        }
                        CancelList.Close();
                    }               
                }
                SetTextInfo("更新完成");
                Start();
            }
            catch (Exception ex)
            {
                MessageBox.Show("更新失败" + ex.Message, "友情提示");
            }
        }

        /// <summary>
        /// Writes regvalue as a string value under HKEY_LOCAL_MACHINE, opening each key along the
        /// path for writing or creating it when absent.
        /// </summary>
        private void DealReg(string RegPath,string regvalue)
        {
            try
            {
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.LocalMachine;
                int Num = 0;
                char Sp = '\\';
                // The text after the last separator is the value name and the first character is
                // skipped; for "\SOFTWARE\A\B\Name" the name is "Name" and Pathstr becomes
                // "SOFTWARE\A\B\".
                string Featurestr = RegPath.Substring(RegPath.LastIndexOf(Sp) + 1);
                string Pathstr = RegPath.Substring(1, RegPath.LastIndexOf(Sp));
                // Each pass takes the segment before the next separator and moves one key deeper:
                // "SOFTWARE", then "A", then "B"; the loop ends when Pathstr is empty and IndexOf
                // returns -1.
                while ((Num = Pathstr.IndexOf(Sp, 0)) > 0)
                {
                    Microsoft.Win32.RegistryKey pKey = rk;
                    Microsoft.Win32.RegistryKey sKey = rk.OpenSubKey(Pathstr.Substring(0, Num), true);
                    if (sKey == null)
                    {
                        rk = rk.CreateSubKey(Pathstr.Substring(0, Num));
                    }
                    else
                    {
                        rk = sKey;
                    }
                    // The parent key is closed once the child is open, so only the deepest key is
                    // still open after the loop.
                    pKey.Close();
                    Pathstr = Pathstr.Substring(Num + 1);
                }
                if (rk != null)
                {
                    // The value is written to the deepest key reached and flushed before that key
                    // is closed.
                    rk.SetValue(Featurestr, regvalue, Microsoft.Win32.RegistryValueKind.String);
                    rk.Flush();
                }
                rk.Close();
            }
            catch
            {
                throw;
            }
        }
        #endregion

        #region 属性
        /// <summary>
        /// 是否取消
        /// </summary>
        private bool IsCancel;
        private string Pid;

        #endregion
        private string url;
        private delegate void SetAllMaxPg(int max);
        private delegate void SetAllValue(int val);
        private delegate void SetMaxPg(int max);
        private delegate void SetMaxValue(int val);

        /// <summary>
        /// State of the download in progress; it is replaced for each file Run downloads.
        /// </summary>
        private RequestState rs;
        private System.Net.WebRequest wreq;

        private delegate void SetTextCallback(string strx);

        public static bool IsRun;

        public bool IsNeedApk=false;

        protected bool ReInstall;
        private void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing before the downloads finish relaunches the restart file, if one is set, and
            // kills this process instead of letting the form close normally.
            if (!Finished)
            {
                if (Program.ReStartfile != null)
                {
                    ProcessStartInfo startInfo = new ProcessStartInfo(strPath + Program.ReStartfile, IsNeedApk ? "ReInstall" : "");
                    System.Diagnostics.Process.Start(startInfo);
                }
                System.Diagnostics.Process.GetCurrentProcess().Kill();
            }
        }
    }
}
