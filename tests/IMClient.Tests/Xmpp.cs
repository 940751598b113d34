using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml.Linq;
using Xunit;

/// <summary>
/// compares XML texts whatever the order of their attributes; sid and candidate ids, made from the
/// clock and chance, compare as *
/// </summary>
static class XmlAssert
{
    public static void Same(string expected, object actual)
    {
        Assert.Equal(Normal(XElement.Parse(expected)).ToString(), Normal(XElement.Parse(actual.ToString())).ToString());
    }

    static XElement Normal(XElement e)
    {
        return new XElement(e.Name,
            e.Attributes().Where(a => !a.IsNamespaceDeclaration).OrderBy(a => a.Name.ToString()).Select(a => new XAttribute(a.Name,
                a.Name == "sid" || (e.Name.LocalName == "candidate" && a.Name == "id") ? "*" : a.Value)),
            e.Nodes().Select(n => n is XElement ? Normal((XElement)n) : (object)n));
    }
}

/// <summary>
/// a loopback server for one client: opens its own stream, keeps what the client sends, and
/// sends what a test gives it
/// </summary>
public class Loopback
{
    private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    private readonly StringBuilder received = new StringBuilder();
    private NetworkStream stream;
    public readonly int Port;

    public Loopback()
    {
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        new Thread(Read) { IsBackground = true }.Start();
    }

    private void Read()
    {
        try
        {
            NetworkStream s = listener.AcceptTcpClient().GetStream();
            byte[] buffer = Encoding.UTF8.GetBytes("<stream:stream xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams'>");
            s.Write(buffer, 0, buffer.Length);
            stream = s;
            buffer = new byte[4096];
            int n;
            while ((n = s.Read(buffer, 0, buffer.Length)) > 0)
            {
                lock (received)
                    received.Append(Encoding.UTF8.GetString(buffer, 0, n));
            }
        }
        catch (Exception)
        {
            // the client went away
        }
    }

    public string Received
    {
        get { lock (received) return received.ToString(); }
    }

    /// <summary>waits until the client has sent count stanzas, and gives them</summary>
    public XElement[] Stanzas(int count)
    {
        for (int i = 0; i < 100; i++)
        {
            try
            {
                XElement[] stanzas = XDocument.Parse(Received + "</stream:stream>").Root.Elements().ToArray();
                if (stanzas.Length >= count)
                    return stanzas;
            }
            catch (System.Xml.XmlException)
            {
                // not all there yet
            }
            Thread.Sleep(50);
        }
        throw new Exception("the client sent no " + count + " stanzas: " + Received);
    }

    public void Reply(string xml)
    {
        byte[] data = Encoding.UTF8.GetBytes(xml);
        stream.Write(data, 0, data.Length);
    }
}
