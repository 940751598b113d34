/*
 * Wraps an AddFriendGroup payload in an IQ: the default constructor creates the payload, installs
 * it as the query and assigns an id, and each other constructor chains through it before setting
 * type, recipient or sender.
 */
namespace agsXMPP.protocol.iq.org
{
    using System;
    using System.Runtime.CompilerServices;
    using agsXMPP.protocol.client;
    
    /// <summary>
    /// 企业通讯录1.3协议新增分组的IQ对象
    /// </summary>
    public class AddFriendGroupIQ : IQ
    {
        /// <summary>
        /// 私有属性成员，标签对象成员
        /// </summary>
        private AddFriendGroup m_AddFriendGroup;

        public AddFriendGroupIQ()
        {
            this.m_AddFriendGroup = new AddFriendGroup();
            // The typed Query property below returns this same stored instance and hides the base
            // property.
            base.Query = this.m_AddFriendGroup;
            this.GenerateId();
        }

        public AddFriendGroupIQ(IqType type) : 
                this()
        {
            this.Type = type;
        }

        public AddFriendGroupIQ(IqType type, Jid to) : 
                this(type)
        {
            this.To = to;
        }

        public AddFriendGroupIQ(IqType type, Jid to, Jid from) : 
                this(type, to)
        {
            this.From = from;
        }

        public AddFriendGroup Query
        {
            get
            {
                return this.m_AddFriendGroup;
            }
        }
    }
}
