// A stand-in for the IM server, which can't be had here: it lets the protocol library's example and
// tests run against something real. It listens on 127.0.0.1 at the port given on its command line,
// answers each client's stream header with its own, prints every stanza it receives, and answers
// each iq of type get or set with an empty iq of type result carrying the same id, from the
// request's to, to its from. No TLS, login, roster or routing.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace XmppServer
{
    class Program
    {
        static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            Console.WriteLine("listening on 127.0.0.1:" + args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread session = new Thread(() => Serve(client));
                session.IsBackground = true;
                session.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            try
            {
                using (NetworkStream stream = client.GetStream())
                {
                    XmlReader reader = XmlReader.Create(stream);
                    XmlDocument doc = new XmlDocument();
                    Stack<XmlElement> open = new Stack<XmlElement>();
                    while (reader.Read())
                    {
                        if (reader.NodeType == XmlNodeType.Element && reader.Depth == 0)
                        {
                            // A server that follows RFC 6120 sends a stream:features element right
                            // after its header; this stub sends only the header, so no features
                            // follow.
                            Send(stream, "<?xml version='1.0'?><stream:stream from='" + reader.GetAttribute("to") + "' id='"
                                + Guid.NewGuid().ToString("N") + "' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>");
                        }
                        else if (reader.NodeType == XmlNodeType.Element)
                        {
                            XmlElement e = doc.CreateElement(reader.Prefix, reader.LocalName, reader.NamespaceURI);
                            bool empty = reader.IsEmptyElement;
                            while (reader.MoveToNextAttribute())
                            {
                                if (reader.NamespaceURI != "http://www.w3.org/2000/xmlns/")
                                    e.SetAttribute(reader.LocalName, reader.NamespaceURI, reader.Value);
                            }
                            if (open.Count > 0)
                                open.Peek().AppendChild(e);
                            if (!empty)
                                open.Push(e);
                            else if (open.Count == 0)
                                Answer(stream, e);
                        }
                        else if (reader.NodeType == XmlNodeType.Text && open.Count > 0)
                        {
                            open.Peek().AppendChild(doc.CreateTextNode(reader.Value));
                        }
                        else if (reader.NodeType == XmlNodeType.EndElement && open.Count > 0)
                        {
                            XmlElement e = open.Pop();
                            if (open.Count == 0)
                                Answer(stream, e);
                        }
                    }
                    Send(stream, "</stream:stream>");
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("connection closed: " + ex.Message);
            }
            client.Close();
        }

        static void Answer(NetworkStream stream, XmlElement stanza)
        {
            Console.WriteLine(stanza.OuterXml);
            string type = stanza.GetAttribute("type");
            // Under RFC 6120 a server answers an iq get or set whose payload it does not handle
            // with an error; this stub returns an empty result for every one, whatever its child.
            if (stanza.LocalName != "iq" || (type != "get" && type != "set"))
                return;
            XmlElement result = stanza.OwnerDocument.CreateElement("iq", "jabber:client");
            result.SetAttribute("type", "result");
            result.SetAttribute("id", stanza.GetAttribute("id"));
            if (stanza.HasAttribute("to"))
                result.SetAttribute("from", stanza.GetAttribute("to"));
            if (stanza.HasAttribute("from"))
                result.SetAttribute("to", stanza.GetAttribute("from"));
            Send(stream, result.OuterXml);
        }

        static void Send(NetworkStream stream, string xml)
        {
            byte[] data = Encoding.UTF8.GetBytes(xml);
            stream.Write(data, 0, data.Length);
        }
    }
}
