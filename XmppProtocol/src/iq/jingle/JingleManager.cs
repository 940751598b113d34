using System;
using agsXMPP.protocol.client;

namespace agsXMPP.protocol.iq.jingle
{
    /// <summary>
    /// Builds Jingle IQs and sends them on the given connection's IqGrabber; each call creates a
    /// fresh jingle, content, description and transport tree.
    /// </summary>
    public class JingleManager
    {
        private XmppClientConnection xmppConnection;
        /// <summary>
        /// One Random shared by all calls; new instances created close together could start from
        /// the same time-based seed and repeat values.
        /// </summary>
        private Random rand = new Random();

        public JingleManager(XmppClientConnection con)
        {
            xmppConnection = con;
        }

        /// <summary>
        /// 呼出
        /// </summary>
        public string Invite(string MediaType,Jid to, Jid from, string[] ips,int[] ports,string[] candtypes, string node, IqCB cb, object cbArgs)
        {
            // Returns the IQ id so the caller can match the reply to this invite.
            JingleIq jIq = new JingleIq(IqType.set);
            jIq.To = to;
            if (from != null)
            {
                jIq.From = from;
            }

            // Each invite gets a new GUID Sid. The transport SId joins ToLongTimeString, which
            // follows the current culture, with a random 0 to 999; under en-US at 14:05:07 with 42
            // it reads "2:05:07 PM.42".
            Jingle jingle = new Jingle();

            Content content = new Content();
            Description description = new Description();
            Transport transport = new Transport();

            //JingleAction
            jingle.Action = ActionAttribute.session_initiate;
            //initiator
            jingle.Initiator = from == null ? null : from.ToString();
            //sid
            jingle.Sid = Guid.NewGuid().ToString();
            //content creator
            content.Creator = Creator.Initiator;
            //content name
            content.Name = "voice";
            //description media
            description.Media = MediaType;

            //transport method
            transport.Method = "urn:xmpp:jingle:transports:p2p:1";
            //transport sid
            transport.SId = DateTime.Now.ToLongTimeString() + "." + rand.Next(1000);

            //payload type
            PayloadType payloadtype = new PayloadType();
            // Exactly one payload type is offered; both Accept overloads send the same id and
            // name.
            payloadtype.Id = "103";
            payloadtype.Name = "ISAC/16000";
            description.AddPayloadType(payloadtype);

            //candidate
            for (int i = 0; i < ips.Length; i++)
            {
                // ips, ports and candtypes are parallel; ports or candtypes shorter than ips
                // throws IndexOutOfRangeException, and an empty ips sends no candidates.
                Candidate candidate = new Candidate();
                // Same time plus random scheme as the transport SId, so ids within one second
                // differ only by the random part.
                candidate.Id = DateTime.Now.ToLongTimeString() + "." + rand.Next(1000);
                candidate.Address = ips[i];
                candidate.Port = ports[i].ToString();
                // Priority is the index as text: the first address gets "0", the next "1", and so
                // on.
                candidate.Priority = i.ToString();
                candidate.Protocol = "udp";
                candidate.Type = candtypes[i];
                transport.AddCandidate(candidate);
            }        
           
            content.Description = description;
            content.Transport = transport;
            jingle.Content = content;
            jIq.Jingle = jingle;

            // cb is called with cbArgs when a reply with this IQ's id arrives.
            xmppConnection.IqGrabber.SendIq(jIq, cb, cbArgs);
            return jIq.Id;
        }

       

        /// <summary>
        /// 接受
        /// </summary>
        public void Accept(string MediaType, Jid to, Jid from, string ip, int port,string candtype, string node, IqCB cb, object cbArgs)
        {
            // Answers with exactly one UDP candidate at priority "1", using the same media,
            // payload and transport method as Invite.
            JingleIq jIq = new JingleIq(IqType.set);
            jIq.To = to;
            if (from != null)
            {
                jIq.From = from;
            }

            Jingle jingle = new Jingle();

            Content content = new Content();
            Description description = new Description();
            Transport transport = new Transport();

            //JingleAction
            jingle.Action = ActionAttribute.session_accept;
            //initiator
            jingle.Initiator = from == null ? null : from.ToString();
            //sid
            jingle.Sid = Guid.NewGuid().ToString();
            //content creator
            content.Creator = Creator.Initiator;
            //content name
            content.Name = "voice";
            //description media
            description.Media = MediaType;

            //transport method
            transport.Method = "urn:xmpp:jingle:transports:p2p:1";
            //transport sid
            transport.SId = DateTime.Now.ToLongTimeString() + "." +rand.Next(1000);

            //payload type
            PayloadType payloadtype = new PayloadType();
            payloadtype.Id = "103";
            payloadtype.Name = "ISAC/16000";
            description.AddPayloadType(payloadtype);

            //candidate
            Candidate candidate = new Candidate();
            candidate.Id = DateTime.Now.ToLongTimeString() + "." + rand.Next(1000);
            candidate.Address = ip;
            candidate.Port = port.ToString();
            candidate.Priority = "1";
            candidate.Protocol = "udp";
            candidate.Type = candtype;

            transport.AddCandidate(candidate);

            content.Description = description;
            content.Transport = transport;
            jingle.Content = content;
            jIq.Jingle = jingle;

            xmppConnection.IqGrabber.SendIq(jIq, cb, cbArgs);
        }

        /// <summary>
        /// 接受
        /// </summary>
        public void Accept(string MediaType, Jid to,string id, Jid from, string ip, int port, string candtype, string node, IqCB cb, object cbArgs)
        {
            JingleIq jIq = new JingleIq(IqType.set);

            // Overwrites the IQ's id with the caller's, so the stanza carries that id.
            jIq.Id = id;

            jIq.To = to;
            if (from != null)
            {
                jIq.From = from;
            }

            Jingle jingle = new Jingle();

            Content content = new Content();
            Description description = new Description();
            Transport transport = new Transport();

            //JingleAction
            jingle.Action = ActionAttribute.session_accept;
            //initiator
            jingle.Initiator = from == null ? null : from.ToString();
            //sid
            jingle.Sid = Guid.NewGuid().ToString();
            //content creator
            content.Creator = Creator.Initiator;
            //content name
            content.Name = "voice";
            //description media
            description.Media = MediaType;

            //transport method
            transport.Method = "urn:xmpp:jingle:transports:p2p:1";
            //transport sid
            transport.SId = DateTime.Now.ToLongTimeString() + "." + rand.Next(1000);

            //payload type
            PayloadType payloadtype = new PayloadType();
            payloadtype.Id = "103";
            payloadtype.Name = "ISAC/16000";
            description.AddPayloadType(payloadtype);

            //candidate
            Candidate candidate = new Candidate();
            candidate.Id = DateTime.Now.ToLongTimeString() + "." + rand.Next(1000);
            candidate.Address = ip;
            candidate.Port = port.ToString();
            candidate.Priority = "1";
            candidate.Protocol = "udp";
            candidate.Type = candtype;

            transport.AddCandidate(candidate);

            content.Description = description;
            content.Transport = transport;
            jingle.Content = content;
            jIq.Jingle = jingle;

            // A null cb sends the IQ without registering any reply handler; the other Accept
            // overload always registers one.
            if (cb==null)
            {
                xmppConnection.IqGrabber.SendIq(jIq);
            }
            else
            {
                xmppConnection.IqGrabber.SendIq(jIq, cb, cbArgs);
            }   
        }
         


        public void Decline(Jid to, string id, Jid from, IqCB cb, object cbArgs, string res)
        {
            // Declines under the caller's id with a Reason holding a Decline child, and registers
            // cb for the reply.
            JingleIq jIq = new JingleIq(IqType.set);
            jIq.Id = id;
            jIq.To = to;
            if (from != null)
            {
                jIq.From = from;
            }

            Jingle jingle = new Jingle();

            Reason reason = new Reason();
            Decline decline = new Decline();
            reason.Decline = decline;

          
            jingle.Action = ActionAttribute.session_terminate;
            //initiator
            jingle.Initiator = from == null ? null : from.ToString();
            //sid
            jingle.Sid = Guid.NewGuid().ToString();
            jingle.Reason = reason;

            jIq.Jingle = jingle;
            xmppConnection.IqGrabber.SendIq(jIq, cb, cbArgs);
        }

        public void Decline(Jid to, string id, Jid from, string res)
        {
            // Same as the callback overload, except res becomes the reason's text and no reply
            // handler is registered.
            JingleIq jIq = new JingleIq(IqType.set);
            jIq.Id = id;
            jIq.To = to;
            if (from != null)
            {
                jIq.From = from;
            }

            Jingle jingle = new Jingle();

            Reason reason = new Reason();
            Decline decline = new Decline();
            reason.Decline = decline;


            jingle.Action = ActionAttribute.session_terminate;
            //initiator
            jingle.Initiator = from == null ? null : from.ToString();
            //sid
            jingle.Sid = Guid.NewGuid().ToString();
            reason.Value = res;
            jingle.Reason = reason;

            jIq.Jingle = jingle;
            xmppConnection.IqGrabber.SendIq(jIq);
        }

        public void End(Jid to, string id, Jid from,string res)
        {
            // Ends under the caller's id with a Reason holding a Success child; no reply handler
            // is registered.
            JingleIq jIq = new JingleIq(IqType.set);
            jIq.Id = id;
            jIq.To = to;
            if (from != null)
            {
                jIq.From = from;
            }

            Jingle jingle = new Jingle();

            Reason reason = new Reason();
            Success success = new Success();
            reason.Success = success;


            jingle.Action = ActionAttribute.session_terminate;
            //initiator
            jingle.Initiator = from == null ? null : from.ToString();
            //sid
            jingle.Sid = Guid.NewGuid().ToString();
            jingle.Reason = reason;

            jIq.Jingle = jingle;
            xmppConnection.IqGrabber.SendIq(jIq);
        }
    }

    /// <summary>
    /// Wire values of the Jingle action attribute, used instead of repeating the literal strings.
    /// </summary>
    public class ActionAttribute
    {
        public ActionAttribute()
        { 
        }

        public static string content_accept = "content-accept";
        public static string content_add = "content-add";
        public static string content_modify = "content-modify";
        public static string content_reject = "content-reject";
        public static string content_remove = "content-remove";
        public static string description_info = "description-info";
        public static string session_accept = "session-accept";
        public static string session_info = "session-info";
        public static string session_initiate = "session-initiate";
        public static string session_terminate = "session-terminate";
        public static string transport_accept = "transport-accept";
        public static string transport_info = "transport-info";
        public static string transport_reject = "transport-reject";
        public static string transport_replace = "transport-replace";
    }

    /// <summary>
    /// String constants; only Initiator is used in this file, as the content creator.
    /// </summary>
    public class Creator
    {
        public Creator()
        {
 
        }
        public static string Initiator = "initiator";
        public static string Responder = "responder";
        public static string Local = "local";
        public static string Relay = "relay";
        public static string P2P = "p2p";
    }
}
