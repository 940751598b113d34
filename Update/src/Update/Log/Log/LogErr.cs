using System;
using System.Diagnostics;
using System.Security;

namespace Update.Log.Log
{
	/// <summary>
	/// this is a exception log
	/// </summary>
	public class LogErr : LogBase
	{
    public string Message
    {
      get
      {
        return m_sMessage;
      }
    }
    /// <summary>
    /// 其它异常信息
    /// </summary>
    private string m_sOtherMessage="";
    public string OtherMessage
    {
      get
      {
        return m_sOtherMessage;
      }
    }
    public string ExceptionStackTrace
    {
      get
      {
        return m_sExceptionStackTrace;
      }
    }
    public string ExceptionStr
    {
      get
      {
        return m_sExceptionStr;
      }
    }
    public string Source
    {
      get
      {
        return m_sSource;
      }
    }
    public string StackTrace
    {
      get
      {
        return m_sStackTrace;
      }
    }

    /// <summary>
    /// Message
    /// </summary>
    private string m_sMessage;
    /// <summary>
    /// exception when call
    /// </summary>
    private string m_sExceptionStackTrace;
    /// <summary>
    /// exception ToString()
    /// </summary>
    private string m_sExceptionStr;
    /// <summary>
    /// exception source
    /// </summary>
    private string m_sSource;
    /// <summary>
    /// stacktrace
    /// </summary>
    private string m_sStackTrace;

    /// <summary>
    /// constructor
    /// </summary>
    public LogErr()
    {
    }

    /// <summary>
    /// constructor
    /// </summary>
    /// <param name="p_ex">exception</param>
    /// <param name="p_sAddMsg">information for adding</param>
    public LogErr(Exception p_ex,string p_sAddMsg) : base(p_sAddMsg)
    {
      // p_ex must not be null; Source and StackTrace may come back null for an exception that was
      // never thrown.
      m_sMessage=p_ex.Message;
      m_sExceptionStackTrace=p_ex.StackTrace;
      m_sExceptionStr=p_ex.ToString();
      m_sSource=p_ex.Source;

      // This is the stack at the time of logging, unlike ExceptionStackTrace, which is where the
      // exception was thrown.
      StackTrace stack=new StackTrace();
      m_sStackTrace=stack.ToString();

      // Both checks can add text; the labels stay fixed so readers of the log can find the
      // parameter name or the permission state.
      if( p_ex is ArgumentException )
      {
        m_sOtherMessage=m_sOtherMessage+"相关参数："+((ArgumentException)p_ex).ParamName;
      }

      if( p_ex is SecurityException )
      {
        m_sOtherMessage=m_sOtherMessage+"权限状态："+((SecurityException)p_ex).PermissionState;
      }
    }
  }
}
