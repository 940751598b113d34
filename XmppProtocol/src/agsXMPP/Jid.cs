namespace agsXMPP
{
    /// <summary>
    /// an XMPP address, e.g. user@server/resource
    /// </summary>
    public class Jid
    {
        private string m_Jid;

        public Jid(string jid)
        {
            m_Jid = jid;
        }

        public override string ToString()
        {
            return m_Jid;
        }
    }
}
