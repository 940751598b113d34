/*
 * Opens a connection to HOST and PORT and sends four stanzas: a subscribe with a greeting, a
 * subscription approval, a Jingle audio invite and a group share-files query. Replies are read on
 * the connection's background thread, and IqGrabber hands each matching one to OnReply. The main
 * thread waits on a countdown until both IQ replies arrive or ten seconds pass.
 */
using System;
using System.Threading;

using agsXMPP;
using agsXMPP.protocol.client;
using agsXMPP.protocol.iq.group;
using agsXMPP.protocol.iq.jingle;

namespace ProtocolExample
{
    /// <summary>
    /// ProtocolExample HOST PORT: asks for a subscription and approves one, invites to a Jingle
    /// session and asks for a group's shared files, printing what it sends and the replies.
    /// </summary>
    class Program
    {
        /// <summary>
        /// Set to 2 because two sends register OnReply: the Jingle invite and the share-files
        /// query. The presence stanzas register no callback.
        /// </summary>
        static CountdownEvent replies = new CountdownEvent(2);

        static void Main(string[] args)
        {
            // The constructor connects, sends the stream header and starts the reader thread, so
            // it must run before anything is sent. int.Parse throws if the port is not a number.
            XmppClientConnection con = new XmppClientConnection(args[0], int.Parse(args[1]));
            // A full address with resource "pc", used as the initiator and as the from attribute.
            Jid me = new Jid("alice@" + args[0] + "/pc");
            Jid friend = new Jid("bob@" + args[0]);

            PresenceManager presence = new PresenceManager(con);
            presence.Subscribe(friend, "Hello, I am Alice");
            presence.ApproveSubscriptionRequest(friend);
            Console.WriteLine("sent: subscribe with a message, and subscribed, to " + friend);

            JingleManager jingle = new JingleManager(con);
            string id = jingle.Invite("audio", friend, me, new string[] { "127.0.0.1" }, new int[] { 5000 },
                new string[] { "host" }, null, new IqCB(OnReply), "invite to bob");
            Console.WriteLine("sent: jingle invite " + id);

            IQ query = new IQ();
            query.Type = IqType.get;
            query.To = new Jid("group." + args[0]);
            query.From = me;
            // Must come before SendIq, which registers the callback under iq.Id; a null id would
            // throw as a dictionary key.
            query.GenerateId();
            QueryGroupShareFile files = new QueryGroupShareFile();
            files.GroupID = "1000_2000";
            files.PageIndex = 1;
            // The Query setter removes the first existing child and appends this one.
            query.Query = files;
            con.IqGrabber.SendIq(query, new IqCB(OnReply), "share files of 1000_2000");
            Console.WriteLine("sent: " + query);

            // Wait returns false on timeout; Main then returns, and the background reader thread
            // does not keep the process alive.
            if (!replies.Wait(10000))
                Console.WriteLine("no reply within 10 seconds");
        }

        static void OnReply(object sender, IQ iq, object data)
        {
            Console.WriteLine("reply " + iq.Id + " (" + data + "): " + iq);
            // IqGrabber removes each id after its first callback, so each registered IQ signals at
            // most once and the count cannot go below zero.
            replies.Signal();
        }
    }
}
