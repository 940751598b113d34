/*
 * Builds a roster IQ with a new id, optionally a type, and a Roster query created with the object.
 */
using System;

using agsXMPP.Xml;
using agsXMPP.Xml.Dom;

using agsXMPP.protocol.client;

namespace agsXMPP.protocol.iq.roster
{
    /// <summary>
    /// 用于好友管理的IQ
    /// </summary>
    public class RosterIq : IQ
    {
        #region << Constructors >>

        public RosterIq()
        {
            // Field initializers run first, so m_Roster is already set here.
            base.Query = m_Roster;
            GenerateId();
        }

        public RosterIq(IqType type)
            : this()
        {
            Type = type;
        }

        #endregion

        private Roster m_Roster = new Roster();

        public Roster Query
        {
            get { return m_Roster; }
        }
    }
}
