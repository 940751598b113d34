using System;
using System.Runtime.CompilerServices;

namespace Update.Log.Log
{
    /// <summary>
    /// 日志基类
    /// </summary>
    public abstract class LogBase
    {
        /// <summary>
        /// 进程ID
        /// </summary>
        protected Int32 m_iProcessID = -1;
        /// <summary>
        /// 返回进程ID
        /// </summary>
        public Int32 ProcessID
        {
            get
            {
                return m_iProcessID;
            }
        }

        /// <summary>
        /// 线程ID
        /// </summary>
        protected Int32 m_iThreadID = -1;
        /// <summary>
        /// 返回线程ID
        /// </summary>
        public Int32 ThreadID
        {
            get
            {
                return m_iThreadID;
            }
        }

        /// <summary>
        /// 发生时间
        /// </summary>
        protected String m_sTime;
        /// <summary>
        /// 返回发生时间
        /// </summary>
        public String Time
        {
            get
            {
                return m_sTime;
            }
        }

        /// <summary>
        /// 附加信息
        /// </summary>
        protected String m_AddMsg;
        /// <summary>
        /// 返回附加信息
        /// </summary>
        public String AddMsg
        {
            get
            {
                return m_AddMsg;
            }
        }

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public LogBase()
        {
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="p_sAddMsg">日志附加内容</param>
        public LogBase( String p_sAddMsg )
        {
            // p_sAddMsg must not be null, since Trim throws on null; the parameterless constructor
            // leaves every field unset and both IDs at -1.
            m_AddMsg=p_sAddMsg.Trim();
            // This exact format is parsed back with DateTime.Parse by LogOperate to build the
            // month folder and file name, e.g. "2024-03-05 14:07:09" gives folder 202403 and file
            // 20240305.log.
            m_sTime=DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            m_iProcessID=System.Diagnostics.Process.GetCurrentProcess().Id;
            // These record the thread that built the entry, not the background thread that later
            // writes it.
            m_iThreadID=System.Threading.Thread.CurrentThread.ManagedThreadId;
        }
    }
}
