using agsXMPP.protocol.client;

namespace agsXMPP.protocol.iq.jingle
{
    /// <summary>
    /// an IQ carrying one jingle element, with a fresh id
    /// </summary>
    public class JingleIq : IQ
    {
        public JingleIq(IqType type)
        {
            Type = type;
            GenerateId();
        }

        public Jingle Jingle
        {
            get { return Query as Jingle; }
            set { Query = value; }
        }
    }
}
