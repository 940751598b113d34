using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

using agsXMPP.Xml.Dom;
using agsXMPP.protocol.client;

namespace agsXMPP
{
    /// <summary>
    /// A connection to the IM server: opens the client stream over TCP, sends stanzas on it, and
    /// reads the server's stream on a background thread, handing each IQ to the IqGrabber.
    /// </summary>
    public class XmppClientConnection
    {
        private Stream m_Stream;
        private object m_SendLock = new object();
        private IqGrabber m_IqGrabber;

        public XmppClientConnection(string server, int port)
        {
            m_IqGrabber = new IqGrabber(this);
            m_Stream = new TcpClient(server, port).GetStream();
            Send("<stream:stream to='" + server + "' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>");
            Thread reader = new Thread(ReadStream);
            reader.IsBackground = true;
            reader.Start();
        }

        public IqGrabber IqGrabber
        {
            get { return m_IqGrabber; }
        }

        public void Send(Element e)
        {
            Send(e.ToString());
        }

        private void Send(string xml)
        {
            byte[] data = Encoding.UTF8.GetBytes(xml);
            lock (m_SendLock)
            {
                m_Stream.Write(data, 0, data.Length);
            }
        }

        /// <summary>
        /// builds each stanza, a child of the stream element, node by node, so that a stanza is
        /// handed on as soon as its end tag arrives
        /// </summary>
        private void ReadStream()
        {
            try
            {
                XmlReader reader = XmlReader.Create(m_Stream);
                Stack<Element> open = new Stack<Element>();
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Depth > 0)
                    {
                        Element e = reader.Depth == 1 && reader.LocalName == "iq" ? new IQ() : new Element(reader.LocalName);
                        e.Namespace = reader.NamespaceURI;
                        bool empty = reader.IsEmptyElement;
                        while (reader.MoveToNextAttribute())
                        {
                            if (reader.Prefix != "xmlns" && reader.Name != "xmlns")
                                e.SetAttribute(reader.Name, reader.Value);
                        }
                        if (open.Count > 0)
                            open.Peek().AddChild(e);
                        if (!empty)
                            open.Push(e);
                        else if (open.Count == 0)
                            OnStanza(e);
                    }
                    else if (reader.NodeType == XmlNodeType.Text && open.Count > 0)
                    {
                        open.Peek().Value = reader.Value;
                    }
                    else if (reader.NodeType == XmlNodeType.EndElement && open.Count > 0)
                    {
                        Element e = open.Pop();
                        if (open.Count == 0)
                            OnStanza(e);
                    }
                }
            }
            catch (Exception)
            {
                // the server closed the stream or the connection
            }
        }

        private void OnStanza(Element e)
        {
            IQ iq = e as IQ;
            if (iq != null)
                m_IqGrabber.OnIq(iq);
        }
    }
}
