/*
 * Tests the updater end to end and piece by piece. The first test copies the updater into a fresh
 * temp folder and serves an update list and its files from a local HTTP server. It then runs the
 * updater under mono and checks the folder, the registry and the restart marker afterwards. The
 * other tests cover parsing list lines, synchronous and asynchronous downloads, and the window's
 * download routine against a list that is missing. Each test builds its own HttpFiles and disposes
 * it when its using block ends.
 */
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Windows.Forms;
using AnsyUpdate;
using Microsoft.Win32;
using Xunit;

public class UpdaterTests
{
    /// <summary>a copy of the updater in a folder of its own, since it updates the folder it runs in</summary>
    static string CopyUpdater()
    {
        // a new guid per call, so repeated or parallel runs never share a folder.
        string dir = Path.Combine(Path.GetTempPath(), "imupdate-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string bin = AppDomain.CurrentDomain.BaseDirectory;
        foreach (string file in Directory.GetFiles(bin, "*.dll"))
            File.Copy(file, Path.Combine(dir, Path.GetFileName(file)));
        File.Copy(Path.Combine(bin, "IMUpdate.exe"), Path.Combine(dir, "IMUpdate.exe"));
        // the script is handed to the updater as the program to restart; it writes the arguments
        // it gets to a file named restarted beside itself.
        File.WriteAllText(Path.Combine(dir, "client.sh"), "#!/bin/sh\necho \"$@\" > \"$(dirname \"$0\")/restarted\"\n");
        // the script must be executable to be started, so the copy needs chmod and a Unix-like
        // host.
        Process.Start("chmod", "+x " + Path.Combine(dir, "client.sh")).WaitForExit();
        return dir;
    }

    /// <summary>a small program that writes the file at <paramref name="trace"/> when it runs</summary>
    static byte[] CompileTraceWriter(string trace)
    {
        string exe = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".exe");
        CompilerResults built = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(
            new CompilerParameters { GenerateExecutable = true, OutputAssembly = exe },
            "class Setup { static void Main() { System.IO.File.WriteAllText(@\"" + trace + "\", \"ran\"); } }");
        // any compile error fails the test here, before the output file is read.
        Assert.Empty(built.Errors);
        return File.ReadAllBytes(exe);
    }

    [Fact]
    public void UpdateDownloadsTheListAndItsFilesAppliesEveryEntryAndRestartsTheClient()
    {
        string dir = CopyUpdater();
        // a unique key name, so the reg entry and the cleanup at the end touch only this run's
        // key.
        string key = "IMUpdateTest" + Guid.NewGuid().ToString("N");
        File.WriteAllText(Path.Combine(dir, "old.txt"), "old");
        File.WriteAllText(Path.Combine(dir, "app.dll"), "old app");
        Directory.CreateDirectory(Path.Combine(dir, "Update"));
        // a leftover in Update that must be gone after the run (checked below), as after a failed
        // update.
        File.WriteAllText(Path.Combine(dir, "Update", "stale.tmp"), "from a failed update");
        using (HttpFiles http = new HttpFiles())
        {
            http.Put("a.dll", "new a");
            http.Put("app.dll", "new app");
            // binary content, so it is set as bytes rather than through Put.
            http.Files["setup.exe"] = CompileTraceWriter(Path.Combine(dir, "setup-ran"));
            http.Put("c.dll", "cancelled");
            http.Put("client.apk", "apk");
            string r = http.Root;
            // each line is deal|url|temp path|target path, with backslash paths relative to the
            // updater folder; del leaves url and temp empty, and reg puts the key path in the url
            // field and the value last.
            http.Put("list.txt", string.Join("\r\n",
                "add|" + r + @"a.dll|\Update\a.dll.tmp|\plugins\new\a.dll",
                "update|" + r + @"app.dll|\Update\app.dll.tmp|\app.dll",
                @"del|||\old.txt",
                "run|" + r + @"setup.exe|\Update\setup.exe|\setup.exe",
                "needClose|" + r + @"a.dll|\Update\nc.tmp|\IM.exe",
                @"reg|\SOFTWARE\" + key + @"\Version||2.0.1",
                "Cancel|" + r + @"c.dll|\Update\c.dll.tmp|\c.dll",
                "ApkInstall|" + r + @"client.apk|\Update\client.apk.tmp|\apk\client.apk") + "\r\n");

            // the arguments are the list URL, a number and the script to restart.
            Process updater = Process.Start(new ProcessStartInfo("mono", "IMUpdate.exe " + r + "list.txt 1234 client.sh")
            {
                WorkingDirectory = dir,
                UseShellExecute = false
            });
            Assert.True(updater.WaitForExit(60000), "the updater did not end");
        }
        // the script may write its file after the updater has exited, so this polls for up to 50 ×
        // 100 ms = 5 s.
        for (int i = 0; i < 50 && !File.Exists(Path.Combine(dir, "restarted")); i++)
            Thread.Sleep(100);

        Assert.Equal("ReInstall", File.ReadAllText(Path.Combine(dir, "restarted")).Trim());
        Assert.Equal("new a", File.ReadAllText(Path.Combine(dir, "plugins", "new", "a.dll")));
        Assert.Equal("new app", File.ReadAllText(Path.Combine(dir, "app.dll")));
        Assert.Equal("apk", File.ReadAllText(Path.Combine(dir, "apk", "client.apk")));
        Assert.False(File.Exists(Path.Combine(dir, "old.txt")));
        Assert.False(File.Exists(Path.Combine(dir, "Update", "stale.tmp")));
        Assert.Equal("ran", File.ReadAllText(Path.Combine(dir, "setup-ran")));
        Assert.False(File.Exists(Path.Combine(dir, "Update", "setup.exe")));
        Assert.False(File.Exists(Path.Combine(dir, "Update", "list.txt")));
        // the needClose entry is not applied; its line is written to nc.ini instead.
        Assert.Contains(@"needClose|" + "http://", File.ReadAllText(Path.Combine(dir, "nc.ini")));
        string moved = File.ReadAllText(Path.Combine(dir, "Update", "move_file.ini")).Trim();
        // Cancel entries are downloaded but not moved; the temp and target pair goes to
        // move_file.ini, with the target built as dir + "/" + the backslash path.
        Assert.EndsWith(@"\Update\c.dll.tmp|" + dir + @"/\c.dll", moved);
        Assert.Equal("cancelled", File.ReadAllText(Path.Combine(dir, "Update", "c.dll.tmp")));
        using (RegistryKey version = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\" + key))
        {
            Assert.Equal("2.0.1", version.GetValue("Version"));
        }
        // removes the test key, but this line is reached only when every assert above passed.
        Registry.LocalMachine.OpenSubKey("SOFTWARE", true).DeleteSubKeyTree(key);
    }

    [Fact]
    public void UpdateListLinesParseIntoFourFieldsAndBack()
    {
        // the fields split on | in the order Deal, Url, TempPath, Path, and ToString joins them
        // back in that order.
        upfileInfo info = upfileInfo.TryParse(@"add|http://host/a.dll|\Update\a.tmp|\bin\a.dll");
        Assert.Equal("add", info.Deal);
        Assert.Equal("http://host/a.dll", info.Url);
        Assert.Equal(@"\Update\a.tmp", info.TempPath);
        Assert.Equal(@"\bin\a.dll", info.Path);
        Assert.Equal(@"add|http://host/a.dll|\Update\a.tmp|\bin\a.dll", info.ToString());

        // fewer or more than four fields give null, not an exception.
        Assert.Null(upfileInfo.TryParse("add|http://host/a.dll"));
        Assert.Null(upfileInfo.TryParse("a|b|c|d|e"));
    }

    [Fact]
    public void DownFileSavesAServedFileAndFailsWithoutThrowing()
    {
        string file = Path.GetTempFileName();
        using (HttpFiles http = new HttpFiles())
        {
            http.Put("list.txt", "line");
            Assert.True(AnsyUpdate.WebClient.DownFile(http.Root + "list.txt", file));
            Assert.Equal("line", File.ReadAllText(file));
            // a missing file gives false rather than an exception.
            Assert.False(AnsyUpdate.WebClient.DownFile(http.Root + "missing.txt", file));
        }
    }

    /// <summary>
    /// starts the request with rs as its state, then polls for up to 100 × 50 ms = 5 s; rs comes
    /// back whatever its state, so callers check Finished and Error.
    /// </summary>
    static RequestState Download(string url, string file)
    {
        RequestState rs = new RequestState(file);
        rs.Request = WebRequest.Create(url);
        rs.Request.BeginGetResponse(new AsyncCallback(ClientGetAsync.RespCallback), rs);
        for (int i = 0; i < 100 && !rs.Finished && !rs.Error; i++)
            Thread.Sleep(50);
        return rs;
    }

    [Fact]
    public void AsyncDownloadReportsLengthProgressAndEndOrError()
    {
        string file = Path.GetTempFileName();
        using (HttpFiles http = new HttpFiles())
        {
            http.Files["big.bin"] = new byte[100000];
            RequestState rs = Download(http.Root + "big.bin", file);
            Assert.True(rs.Finished);
            Assert.False(rs.Error);
            // len holds the full length and NowLen the bytes received; both reach 100000 once
            // done.
            Assert.Equal(100000, rs.len);
            Assert.Equal(100000, rs.NowLen);
            Assert.Equal(100000, new FileInfo(file).Length);

            rs = Download(http.Root + "missing.bin", file);
            Assert.True(rs.Error);
            // a failed request sets Error and leaves Finished false.
            Assert.False(rs.Finished);
        }
    }

    /// <summary>the updater's window, with its download thread's body run by the test</summary>
    class RunnableFrmMain : FrmMain
    {
        public RunnableFrmMain(string url) : base(url, "1") { }
        /// <summary>
        /// lets the test call Run directly on a thread of its own.
        /// </summary>
        public void RunNow() { Run(); }
    }

    [Fact]
    public void AListThatCannotBeDownloadedGivesNoUpdatesAndShowsTheFailureBox()
    {
        using (HttpFiles http = new HttpFiles())
        using (RunnableFrmMain form = new RunnableFrmMain(http.Root + "missing.txt"))
        {
            Directory.CreateDirectory(AppDomain.CurrentDomain.BaseDirectory + "\\Update\\");
            // a list that cannot be downloaded gives null.
            Assert.Null(form.GetUpfile());

            // Run blocks while the failure box is open, so it runs apart while the test polls
            // OpenForms for any form other than the window, for up to 5 s.
            Thread run = new Thread(form.RunNow);
            run.Start();
            Form box = null;
            for (int i = 0; i < 100 && box == null; i++)
            {
                Thread.Sleep(50);
                box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
            }
            Assert.NotNull(box);
            // the box is closed on its own thread through Invoke, after which Run must return
            // within 5 s.
            box.Invoke(new MethodInvoker(box.Close));
            Assert.True(run.Join(5000));
        }
    }
}
