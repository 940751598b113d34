using System;
using System.Xml;
using System.IO;
using System.Text;
using System.Threading;

namespace Update.Log.Log
{
  /// <summary>
  /// log operate
  /// </summary>
  public class LogOperate
  {
    /// <summary>
    /// application error exception type name
    /// </summary>
    private const string APPERREXCEPTIONTYPENAME="Update.Log.LException.AppErrException";

    /// <summary>
    /// log xml info
    /// </summary>
    private string m_sXmlLog;
    /// <summary>
    /// main path, remember write LAST '\'
    /// </summary>
    private string m_sMainPath= Environment.GetFolderPath(Environment.SpecialFolder.Personal)+ @"\Fafa\log\update\";
    /// <summary>
    /// sleep time before try again(ms)
    /// </summary>
    private int m_iSleepTime= 200;
    /// <summary>
    /// try how many times when can't open log file
    /// </summary>
    private int m_iTryCnt=10;
    /// <summary>
    /// try how many times when can't open temp log file
    /// </summary>
    private int m_iTempTryCnt=10;

    //存放缓冲字符串
    private string m_sPath="";
    private string m_sFile="";
    private string m_sTime="";

    /// <summary>
    /// constructor
    /// </summary>
    public LogOperate()
    {}

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="p_sDirectory">库名称</param>
    public LogOperate(string p_sDirectory)
    {
      if(p_sDirectory==null ||p_sDirectory=="")
      {
        return;
      }
      
      // The path ends with a backslash because Write appends the month folder straight onto it; a
      // null or empty name keeps the default path, which ends with one too.
      m_sMainPath=Environment.GetFolderPath(Environment.SpecialFolder.Personal)+@"\FaFa\log\"+p_sDirectory.Trim()+@"\";
    }


    /// <summary>
    /// 用节点对象为模块赋参数,注意\结尾
    /// </summary>
    /// <param name="p_nd"></param>
    public void Init( XmlNode p_nd )
    {
      try
      {
        // Each setting is read in order, and the first missing node or bad number stops the rest
        // with no error, so the earlier values stay changed and the later ones keep their old
        // values.
        m_sMainPath=@".\"+p_nd.SelectSingleNode("MainPath").InnerText.Trim()+@"\";
        m_iSleepTime=Int32.Parse(p_nd.SelectSingleNode("SleepTime").InnerText);
        m_iTryCnt=Int32.Parse(p_nd.SelectSingleNode("TryCnt").InnerText);
        m_iTempTryCnt=Int32.Parse(p_nd.SelectSingleNode("TempTryCnt").InnerText);
      }
      catch(Exception)
      {
      }
    }

    /// <summary>
    /// write log
    /// </summary>
    /// <param name="p_log">logbase</param>
    public void Write( LogBase p_log )
    {
      try
      {
        MemoryStream msTemp=new MemoryStream();
        StreamReader srTemp=new StreamReader(msTemp,Encoding.Default);
        string sXmlStr=null;

        XmlTextWriter xwLog=new XmlTextWriter(msTemp,Encoding.Default);

        //构造log路径等
        m_sPath = m_sMainPath+System.DateTime.Parse(p_log.Time).Year.ToString()+System.DateTime.Parse(p_log.Time).Month.ToString("0#")+"\\";
        System.IO.Directory.CreateDirectory(m_sPath);
        // The daily file name, e.g. 20240305.log, is taken from the entry's own time, not from the
        // moment of writing.
        m_sFile = System.DateTime.Parse(p_log.Time).Year.ToString()+System.DateTime.Parse(p_log.Time).Month.ToString("0#")+System.DateTime.Parse(p_log.Time).Day.ToString("0#")+".log";

        //构造xml
        xwLog.Formatting=Formatting.Indented;
        string sClassName=p_log.GetType().FullName;                                                 //类名
        // The root element is the short type name; only LogInfo, LogWarn and LogErr get their own
        // child elements, and any other subclass writes only the base fields.
        string sClassNameLast=sClassName.Substring(sClassName.LastIndexOf(".")+1).Trim();
        xwLog.WriteStartElement(sClassNameLast);                                                    //开始LogInfo或LogErr

        //写基类（LogBase）的属性
        xwLog.WriteElementString("Time",p_log.Time);
        xwLog.WriteElementString("ProcessID",p_log.ProcessID.ToString());
        xwLog.WriteElementString("ThreadID",p_log.ThreadID.ToString());
        xwLog.WriteElementString("AddMsg",p_log.AddMsg);
        //写子类（LogInfo或LogErr）的属性
        if(sClassNameLast=="LogInfo")
        {
          xwLog.WriteElementString("Info",((LogInfo)p_log).Info);
        }
        if(sClassNameLast=="LogWarn")
        {
          xwLog.WriteElementString("Warn",((LogWarn)p_log).Warn);
          xwLog.WriteElementString("StackTrace",((LogWarn)p_log).stackTrace.ToString());          //堆栈追踪
        }
        if(sClassNameLast=="LogErr")
        {
          xwLog.WriteElementString("Message",((LogErr)p_log).Message);
          xwLog.WriteElementString("ExceptionStackTrace",((LogErr)p_log).ExceptionStackTrace);    //调用异常时的堆栈追踪
          xwLog.WriteElementString("ExceptionStr",((LogErr)p_log).ExceptionStr);    //异常的完整信息
          xwLog.WriteElementString("Source",((LogErr)p_log).Source);
          xwLog.WriteElementString("StackTrace",((LogErr)p_log).StackTrace);                      //此次调用前的堆栈追踪
        }
        xwLog.WriteEndElement();


        //中转
        xwLog.Flush();
        //取xml字符流
        srTemp.BaseStream.Seek(0,SeekOrigin.Begin);
        sXmlStr=srTemp.ReadToEnd();
        // Entries are appended as bare fragments with no single document root, so each one is set
        // off by line breaks.
        sXmlStr="\r\n"+sXmlStr+"\r\n";

        xwLog.Close();
        srTemp.Close();
        msTemp.Close();
        m_sTime=p_log.Time;
        m_sXmlLog=sXmlStr;
        //写日志开始：用多线程
        string sPath=m_sPath;
        string sFile=m_sFile;
        string sTime=m_sTime;
        string sXmlLog=m_sXmlLog;

        ThreadStart Childref = new ThreadStart(() => WriteToFile(sPath,sFile,sTime,sXmlLog));
        Thread childThread = new Thread(Childref);
        // Each entry gets its own thread that is never joined, so writes can land out of order and
        // a caller never sees a file error.
        childThread.Start();
        //写日志结束
      }
      catch(Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// 多线程调用
    /// </summary>
    /// <param name="p_sPath">文件路径</param>
    /// <param name="p_sFile">文件名</param>
    /// <param name="p_sTime">时间</param>
    /// <param name="p_sXmlLog">写入文件内容</param>
    private void WriteToFile(string p_sPath,string p_sFile,string p_sTime,string p_sXmlLog)
    {

      //写：先打开目标文件，不行则打开临时文件
      string sPathFile=p_sPath+p_sFile;//完整文件名
      // The fallback runs only after the retries run out, which is m_iTryCnt times m_iSleepTime,
      // by default about 10×200 ms.
      FileStream fileStreamLog=OpenLog(sPathFile);//先尝试打开日志文件
      if(fileStreamLog==null)
      {//打开临时文件
        fileStreamLog=OpenTempLog(p_sPath,p_sTime);
      }

      //将xml写入文件中
      if(fileStreamLog!=null)
      {
        // Encoding.Default matches the encoding used to build the XML, so the bytes on disk agree
        // with the encoding the XML states.
        StreamWriter swLog=new StreamWriter(fileStreamLog,Encoding.Default);
        swLog.Write(p_sXmlLog);
        swLog.Close();

        fileStreamLog.Close();
      }
    }


    /// <summary>
    /// open log file
    /// </summary>
    /// <param name="p_sPathFile">log file</param>
    /// <returns>the log file opened filestream object</returns>
    /// remember close the returned filestream after call this method
    /// 调用该函数后，注意要关闭返回的文件流
    private FileStream OpenLog( String p_sPathFile )
    {
      try
      {
        int i=0;
        FileStream fileStream;
        // Only IOException, such as a locked file, is retried; any other error, such as missing
        // access rights, returns null at once.
        while(true)
        {
          try
          {
            // FileShare.Read lets readers open the file but keeps other writers out, which is what
            // makes a concurrent write fall into this retry.
            fileStream=new FileStream(p_sPathFile,FileMode.Append,FileAccess.Write,FileShare.Read);//打开
            return fileStream;
          }
          catch(IOException)
          {
            i++;
            if(i>=m_iTryCnt)
            {
              return null;
            }
            Thread.Sleep(m_iSleepTime);
          }
        }
      }
      catch(System.Exception)
      {
        return null;
      }
    }

    /// <summary>
    /// open temp log file
    /// </summary>
    /// <param name="p_sPath">file path</param>
    /// <param name="p_sTime">time for this log</param>
    /// <returns>the log file opened filestream object</returns>
    /// remember close the returned filestream after call this method
    /// 调用该函数后，注意要关闭返回的文件流
    private FileStream OpenTempLog(String p_sPath,String p_sTime)
    {
      try
      {
        int iCnt=0;
        DateTime dt=DateTime.Parse(p_sTime);
        // The temporary name is the stamp down to the second plus a counter, e.g.
        // 20240305140709-0.log, then -1 and so on, in the same month folder.
        string sMarkTemp=dt.Year.ToString()+dt.Month.ToString("0#")+dt.Day.ToString("0#")+dt.Hour.ToString("0#")+dt.Minute.ToString("0#")+dt.Second.ToString("0#");
        string sPath;
        while(true)
        {
          // This loop does not sleep between tries; it moves to the next number at once.
          try
          {
            sPath=p_sPath+sMarkTemp+"-"+iCnt.ToString()+".log";
            FileStream fileStream=new FileStream(sPath,FileMode.Append,FileAccess.Write,FileShare.Read);//打开
            return fileStream;
          }
          catch(IOException ioex)
          {
            iCnt++;
            if(iCnt>=m_iTempTryCnt)
            {
              String sMsg="多次尝试打开临时日志文件，依然失败\n";
              sMsg +=ioex.Message;
              sMsg +="\n";
              sMsg +=ioex.ToString();
              sMsg +="\n";
              sMsg +=ioex.StackTrace;
              // This is shown on the background writer thread, and the entry is then dropped.
              System.Windows.Forms.MessageBox.Show(sMsg);
              
              return null;
            }
          }
        }
      }
      catch(System.Exception)
      {
        return null;
      }
    }

    /// <summary>
    /// operater exception
    /// </summary>
    /// <param name="p_ex">exception objec</param>
    public void OperateExp( Exception p_ex )
    {
      this.OperateExp(p_ex,"","");
    }

    /// <summary>
    /// operater exception
    /// </summary>
    /// <param name="p_ex">exception</param>
    /// <param name="p_sAddMsg">addition exception message</param>
    /// <param name="p_sShowMsg">需要抛出的提示用户的信息</param>
    public void OperateExp( Exception p_ex,String p_sAddMsg,String p_sShowMsg )
    {
      if( p_sAddMsg==null )
      {
        p_sAddMsg="";
      }
      if( p_sShowMsg==null )
      {
        p_sShowMsg="";
      }

      // The type is matched by its full name as a string, so these application exceptions are
      // passed on unchanged and never logged.
      if( p_ex.GetType().FullName!=APPERREXCEPTIONTYPENAME )
      {
        LogErr logex=new LogErr(p_ex,p_sAddMsg);
        Write(logex);

        // The caller gets a new exception holding only the text meant for the user; the original
        // is kept only in the log, not as an inner exception.
        throw new Exception(p_sShowMsg);
      }
      else
      {//AppErrException
        throw p_ex;
      }
    }

    /// <summary>
    /// 仅写日志
    /// </summary>
    /// <param name="p_ex">exception</param>
    public void WriteExp( Exception p_ex )
    {
      // The entry is written but nothing is thrown, unlike OperateExp.
      LogErr logex=new LogErr(p_ex,"");
      Write(logex);
    }
  }
}
