/*
 * Checks the logger end to end by writing entries and reading back the day file it creates, either
 * under the user's Personal folder or under a configured path. Writing happens in the background,
 * so every check goes through WaitFor, which polls the file. Each test uses a new GUID-based log
 * name so that runs do not read each other's files. Init settings are checked both through the
 * files written and through private fields read by reflection.
 */
using System;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Xml;
using Update.Log.LException;
using Update.Log.Log;
using Xunit;

public class LogTests
{
    /// <summary>
    /// The path the logger should use for today: a month folder of six digits (year, month) holding
    /// a day file of eight digits (year, month, day) plus .log, all in local time.
    /// </summary>
    static string DayFile(string mainPath)
    {
        DateTime now = DateTime.Now;
        return Path.Combine(mainPath, now.ToString("yyyyMM"), now.ToString("yyyyMMdd") + ".log");
    }

    static string HomeLog(string folder)
    {
        return DayFile(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), folder));
    }

    /// <summary>waits for the background writer until the file holds text</summary>
    static string WaitFor(string file, string text)
    {
        // Up to 100 tries, 50 ms apart, which is about five seconds. FileShare.ReadWrite lets this
        // reader open the file while the logger may still hold it open for writing.
        for (int i = 0; i < 100; i++)
        {
            if (File.Exists(file))
            {
                using (StreamReader reader = new StreamReader(new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
                {
                    string content = reader.ReadToEnd();
                    if (content.Contains(text))
                        return content;
                }
            }
            Thread.Sleep(50);
        }
        throw new Exception(file + " never held " + text);
    }

    [Fact]
    public void WriteAppendsEachEntryKindToTheMonthFoldersDayFile()
    {
        string name = "w" + Guid.NewGuid().ToString("N");
        LogOperate log = new LogOperate(name);
        // The spaces around the info text are expected to be trimmed, as the Info assertion below
        // shows.
        log.Write(new LogInfo(" started ", "add"));
        log.Write(new LogWarn("low disk", "add"));
        log.Write(new LogErr(new ArgumentException("bad", "p"), "add"));
        // Waits for the error first, then reads the file again until the warning is there too, so
        // the content checked below was taken after both had been written.
        string content = WaitFor(HomeLog(Path.Combine("FaFa", "log", name)), "<Message>bad");
        content = WaitFor(HomeLog(Path.Combine("FaFa", "log", name)), "<Warn>");
        Assert.Contains("<Info>started</Info>", content);
        Assert.Contains("<Warn>low disk</Warn>", content);
        Assert.Contains("<AddMsg>add</AddMsg>", content);
        Assert.Contains("<ProcessID>", content);

        // the default folder ends with a backslash, so the month folder goes inside it
        new LogOperate().Write(new LogInfo(name, ""));
        WaitFor(HomeLog(Path.Combine("Fafa", "log", "update")), "<Info>" + name + "</Info>");
    }

    [Fact]
    public void OperateExpLogsAndThrowsTheShowMessageButPassesAppErrExceptionUnlogged()
    {
        string name = "o" + Guid.NewGuid().ToString("N");
        LogOperate log = new LogOperate(name);
        // OperateExp logs the inner exception and throws a new plain Exception whose message is
        // its third argument.
        Exception shown = Assert.Throws<Exception>(() => log.OperateExp(new InvalidOperationException("inner"), "add", "please retry"));
        Assert.Equal("please retry", shown.Message);
        WaitFor(HomeLog(Path.Combine("FaFa", "log", name)), "<Message>inner</Message>");

        string other = "a" + Guid.NewGuid().ToString("N");
        LogOperate appLog = new LogOperate(other);
        AppErrException app = new AppErrException("for the user");
        // An AppErrException comes back as the same object, not wrapped in another exception.
        Assert.Same(app, Assert.Throws<AppErrException>(() => appLog.OperateExp(app, "", "")));
        // A later marker entry is awaited before the file is checked for an error entry; this
        // relies on entries reaching the file in the order they were written.
        appLog.Write(new LogInfo("marker", ""));
        Assert.DoesNotContain("LogErr", WaitFor(HomeLog(Path.Combine("FaFa", "log", other)), "marker"));
    }

    [Fact]
    public void WriteExpLogsWithoutThrowing()
    {
        string name = "e" + Guid.NewGuid().ToString("N");
        new LogOperate(name).WriteExp(new Exception("quiet"));
        WaitFor(HomeLog(Path.Combine("FaFa", "log", name)), "<Message>quiet</Message>");
    }

    static XmlNode Settings(string xml)
    {
        XmlDocument doc = new XmlDocument();
        doc.LoadXml(xml);
        return doc.DocumentElement;
    }

    [Fact]
    public void InitAppliesTheSettingsAndALockedDayFileFallsBackToATemporaryFile()
    {
        // MainPath logs is relative, so a new temp folder is made the current directory, and the
        // old one is restored in the finally block.
        string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir);
        string cwd = Environment.CurrentDirectory;
        Environment.CurrentDirectory = dir;
        try
        {
            LogOperate log = new LogOperate("unused");
            // The settings are text elements: the folder, a sleep time and two retry counts.
            log.Init(Settings("<log><MainPath>logs</MainPath><SleepTime>10</SleepTime><TryCnt>2</TryCnt><TempTryCnt>3</TempTryCnt></log>"));
            string day = DayFile(Path.Combine(dir, "logs"));
            log.Write(new LogInfo("first", ""));
            WaitFor(day, "first");

            // Holding the day file with FileShare.None stops the logger from opening it. The next
            // entry must then go to a fallback file in the same folder whose name ends in -0.log,
            // and exactly one such file is expected.
            using (new FileStream(day, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                log.Write(new LogInfo("second", ""));
                string[] temp = null;
                for (int i = 0; i < 100 && (temp == null || temp.Length == 0); i++)
                {
                    Thread.Sleep(50);
                    temp = Directory.GetFiles(Path.GetDirectoryName(day), "*-0.log");
                }
                Assert.Single(temp);
                WaitFor(temp[0], "second");
            }
        }
        finally
        {
            Environment.CurrentDirectory = cwd;
        }
    }

    [Fact]
    public void InitStopsAtTheFirstBadSetting()
    {
        LogOperate log = new LogOperate("unused");
        // SleepTime "soon" is not a number. MainPath, which comes before it, is applied, while
        // SleepTime and the valid TryCnt after it keep their defaults of 200 and 10.
        log.Init(Settings("<log><MainPath>logs</MainPath><SleepTime>soon</SleepTime><TryCnt>1</TryCnt><TempTryCnt>1</TempTryCnt></log>"));
        Func<string, object> field = f => typeof(LogOperate).GetField(f, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(log);
        // The relative path is stored with a leading .\ and a trailing backslash.
        Assert.Equal(@".\logs\", field("m_sMainPath"));
        Assert.Equal(200, field("m_iSleepTime"));
        Assert.Equal(10, field("m_iTryCnt"));

        // A second Init with no MainPath leaves the earlier path in place.
        log.Init(Settings("<log><SleepTime>5</SleepTime></log>"));
        Assert.Equal(@".\logs\", field("m_sMainPath"));
    }
}
