using System;

namespace Update.Log.Log
{
	/// <summary>
	/// this is a info log
	/// </summary>
	public class LogInfo : LogBase
	{
    /// <summary>
    /// 可能的错误信息
    /// </summary>
    private String m_sInfo;
    /// <summary>
    /// 返回可能的错误信息
    /// </summary>
    public String Info
    {
      get{
        return m_sInfo;
      }
    }

    /// <summary>
    /// 默认构造函数
    /// </summary>
    public LogInfo()
    {
    }

    /// <summary>
    /// 构造函数
    /// </summary>
    /// <param name="p_sInfo">可能的错误信息</param>
    /// <param name="p_sAddMsg">日志附加内容</param>
    public LogInfo(String p_sInfo,String p_sAddMsg) : base(p_sAddMsg)
		{
      // p_sInfo must not be null, because Trim throws on null.
      m_sInfo=p_sInfo.Trim();
		}
	}
}
