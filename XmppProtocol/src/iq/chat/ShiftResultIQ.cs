/*
 * Builds an IQ whose query is a chatshiftresult element with result, chatto and nickname
 * attributes. Every constructor chains back to the parameterless one, so the query is attached and
 * an id is generated before type, to and from are applied.
 */
using System;
using System.Xml;

using agsXMPP.Xml.Dom;
using agsXMPP.protocol.client;

namespace agsXMPP.protocol.iq.chat
{
	public class ShiftResultIQ : IQ
	{
        private ShiftInfo m_ResultInfo = new ShiftInfo();
        public ShiftResultIQ()
        {
            // The field's own instance becomes the query, so later changes made through ResultInfo
            // change the stanza that gets sent.
            this.Query = m_ResultInfo;
            GenerateId();
        }

        public ShiftResultIQ(IqType type, Jid to) : this()
        {
            this.To = to;
            this.Type = type;
        }

        public ShiftResultIQ(IqType type, Jid to, Jid from) : this(type, to)
        {
            this.From = from;
        }

        public ShiftInfo ResultInfo
        {
            get { return m_ResultInfo; }
        }
	}

    /// <summary>
    /// <chatshiftresult xmlns="http://im.fafacn.com/namespace/employee" result="success" chatto="..."/>
    /// </summary>
    public class ShiftInfo : Xml.Dom.Element
    {
        public ShiftInfo()
        {
            this.TagName = "chatshiftresult";
            this.Namespace = "http://im.fafacn.com/namespace/employee";
        }
        // 查询结果
        public string Result
        {
            get { return GetAttribute("result"); }
            // The value is stored in lower case, so "Success" becomes "success"; a null value
            // throws when ToLower is called.
            set { SetAttribute("result", value.ToLower()); }
        }

        // 转给谁
        public Jid ChatTo
        {
            get { return new Jid(GetAttribute("chatto")); }
            set { SetAttribute("chatto", value.ToString()); }
        }

        public string NickName
        {
            get { return (GetAttribute("nickname")); }
            set { SetAttribute("nickname", value); }
        }
    }
}
