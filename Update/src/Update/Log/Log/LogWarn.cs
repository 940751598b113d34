using System;
using System.Diagnostics;

namespace Update.Log.Log
{
	/// <summary>
	/// this is a warning log
	/// </summary>
	public class LogWarn : LogBase
	{
    /// <summary>
    /// 警告信息
    /// </summary>
    private String m_sWarn;
    /// <summary>
    /// 返回警告信息
    /// </summary>
    public String Warn
    {
      get{
        return m_sWarn;
      }
    }

    /// <summary>
    /// 堆栈记录
    /// </summary>
    private String m_sStackTrace;
    /// <summary>
    /// 返回堆栈记录
    /// </summary>
    public String stackTrace
    {
      get{
        return m_sStackTrace;
      }
    }

    /// <summary>
    /// 默认构造函数
    /// </summary>
    public LogWarn()
    {
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="p_sWarn">警告信息</param>
    /// <param name="p_sAddMsg">日志附加内容</param>
    public LogWarn(String p_sWarn,String p_sAddMsg) : base(p_sAddMsg)
    {
      // p_sWarn must not be null, because Trim throws on null.
      m_sWarn=p_sWarn.Trim();

      // The trace is taken here, so it starts inside this constructor and shows the caller of the
      // warning rather than any exception.
      StackTrace stack=new StackTrace();
      m_sStackTrace = stack.ToString();
    }
	}
}
