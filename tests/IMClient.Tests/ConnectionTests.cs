/*
 * Drives the presence and jingle managers over a real client connection to a local loopback server
 * and checks each stanza that arrives there. Stanzas(n) gives the first n stanzas received since
 * the stream opened, so a later call sees the earlier ones again at their old indexes. Reply
 * pushes raw stanzas back down the stream so that the id-matched callbacks can be exercised.
 * Callbacks are awaited through an AutoResetEvent with a five second limit, not by polling.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using agsXMPP;
using agsXMPP.protocol.client;
using agsXMPP.protocol.iq.jingle;
using Xunit;

public class ConnectionTests
{
    /// <summary>
    /// Bob is only ever the recipient, as a bare JID; Alice has a resource and is the sender, so
    /// from and initiator show her full JID.
    /// </summary>
    static readonly Jid Bob = new Jid("bob@im.example");
    static readonly Jid Alice = new Jid("alice@im.example/pc");

    [Fact]
    public void PresenceManagerSendsEachSubscriptionRequestOnTheStream()
    {
        Loopback server = new Loopback();
        PresenceManager presence = new PresenceManager(new XmppClientConnection("127.0.0.1", server.Port));
        // Five calls must give five presence stanzas in the same order: subscribe, subscribe with
        // the text as a status child, unsubscribe, then subscribed for approval and unsubscribed
        // for refusal.
        presence.Subscribe(Bob);
        presence.Subscribe(Bob, "I am Alice");
        presence.Unsubscribe(Bob);
        presence.ApproveSubscriptionRequest(Bob);
        presence.RefuseSubscriptionRequest(Bob);

        var stanzas = server.Stanzas(5);
        // Before any stanza, the client opens its stream with to set to the host given to the
        // connection.
        Assert.StartsWith("<stream:stream to='127.0.0.1' xmlns='jabber:client' xmlns:stream='http://etherx.jabber.org/streams' version='1.0'>", server.Received);
        XmlAssert.Same("<presence xmlns='jabber:client' type='subscribe' to='bob@im.example'/>", stanzas[0]);
        XmlAssert.Same("<presence xmlns='jabber:client' type='subscribe' to='bob@im.example'><status>I am Alice</status></presence>", stanzas[1]);
        XmlAssert.Same("<presence xmlns='jabber:client' type='unsubscribe' to='bob@im.example'/>", stanzas[2]);
        XmlAssert.Same("<presence xmlns='jabber:client' type='subscribed' to='bob@im.example'/>", stanzas[3]);
        XmlAssert.Same("<presence xmlns='jabber:client' type='unsubscribed' to='bob@im.example'/>", stanzas[4]);
    }

    [Fact]
    public void JingleInviteSendsTheOfferAndCallsBackOnceOnTheReplyWithItsId()
    {
        Loopback server = new Loopback();
        JingleManager jingle = new JingleManager(new XmppClientConnection("127.0.0.1", server.Port));
        List<string> calls = new List<string>();
        AutoResetEvent called = new AutoResetEvent(false);
        // Records "id data" for each call and signals the event so the test can block on it; the
        // list is locked because the test thread reads it as well.
        IqCB cb = (sender, iq, data) => { lock (calls) calls.Add(iq.Id + " " + data); called.Set(); };

        // Addresses, ports and types are paired by position into candidates. Each candidate gets
        // its index as priority (0 and 1), protocol udp and an empty id. The returned id is the
        // one on the sent iq.
        string id = jingle.Invite("audio", Bob, Alice, new[] { "10.0.0.1", "10.0.0.2" }, new[] { 5000, 5001 },
            new[] { "host", "relay" }, null, cb, "invite");
        XmlAssert.Same("<iq xmlns='jabber:client' type='set' id='" + id + "' to='bob@im.example' from='alice@im.example/pc'>"
            + "<jingle xmlns='urn:xmpp:jingle:1' action='session-initiate' initiator='alice@im.example/pc' sid=''>"
            + "<content creator='initiator' name='voice'>"
            + "<description xmlns='urn:xmpp:jingle:apps:rtp:1' media='audio'><payload-type id='103' name='ISAC/16000'/></description>"
            + "<transport xmlns='urn:xmpp:jingle:transports:p2p:1' sid=''>"
            + "<candidate id='' address='10.0.0.1' port='5000' priority='0' protocol='udp' type='host'/>"
            + "<candidate id='' address='10.0.0.2' port='5001' priority='1' protocol='udp' type='relay'/>"
            + "</transport></content></jingle></iq>", server.Stanzas(1)[0]);

        // Three replies: a result whose id only contains the invite's id, a set with the invite's
        // id, and a result with it. The check at the end expects the invite callback exactly once,
        // so the near-miss id does not count.
        server.Reply("<iq type='result' id='not-" + id + "'/><iq type='set' id='" + id + "'/><iq type='result' id='" + id + "'/>");
        Assert.True(called.WaitOne(5000));

        // a second reply with the same id finds nothing; the next registration still answers
        jingle.Accept("audio", Bob, "acc-1", Alice, "10.0.0.1", 5000, "host", null, null, null);
        jingle.Accept("video", Bob, Alice, "10.0.0.3", 6000, "relay", null, cb, "accept");
        // Stanzas counts from the start of the stream, so index 0 is still the invite, 1 is acc-1
        // and 2 is the video accept.
        var stanzas = server.Stanzas(3);
        string accepted = stanzas[2].Attribute("id").Value;
        // The invite's id has already been answered and acc-1 has no callback, but the error reply
        // still answers the video accept, so exactly one more call arrives.
        server.Reply("<iq type='result' id='" + id + "'/><iq type='result' id='acc-1'/><iq type='error' id='" + accepted + "'/>");
        Assert.True(called.WaitOne(5000));
        // Exactly two calls in order, each carrying the data string given when it was registered.
        Assert.Equal(new[] { id + " invite", accepted + " accept" }, calls);

        // The single accepted candidate gets priority 1, where the invite's first candidate had 0.
        XmlAssert.Same("<iq xmlns='jabber:client' type='set' id='acc-1' to='bob@im.example' from='alice@im.example/pc'>"
            + "<jingle xmlns='urn:xmpp:jingle:1' action='session-accept' initiator='alice@im.example/pc' sid=''>"
            + "<content creator='initiator' name='voice'>"
            + "<description xmlns='urn:xmpp:jingle:apps:rtp:1' media='audio'><payload-type id='103' name='ISAC/16000'/></description>"
            + "<transport xmlns='urn:xmpp:jingle:transports:p2p:1' sid=''>"
            + "<candidate id='' address='10.0.0.1' port='5000' priority='1' protocol='udp' type='host'/>"
            + "</transport></content></jingle></iq>", stanzas[1]);
        // Only the media attribute sets the video accept apart from the audio one here.
        Assert.Equal("video", stanzas[2].Descendants("{urn:xmpp:jingle:apps:rtp:1}description").Single().Attribute("media").Value);
    }

    [Fact]
    public void JingleDeclinesAndEndCarryTheirReason()
    {
        Loopback server = new Loopback();
        JingleManager jingle = new JingleManager(new XmppClientConnection("127.0.0.1", server.Port));
        AutoResetEvent called = new AutoResetEvent(false);
        // The callback form; its expected stanza below holds a bare decline with no reason text.
        jingle.Decline(Bob, "d-1", Alice, (sender, iq, data) => called.Set(), null, "busy");
        jingle.Decline(Bob, "d-2", Alice, "busy");
        // with no sender, neither from nor initiator is written
        jingle.End(Bob, "e-1", null, "done");

        var stanzas = server.Stanzas(3);
        // The opening shared by both declines, with the id filled in by string.Format; both are
        // session-terminate actions.
        string head = "<iq xmlns='jabber:client' type='set' id='{0}' to='bob@im.example' from='alice@im.example/pc'>"
            + "<jingle xmlns='urn:xmpp:jingle:1' action='session-terminate' initiator='alice@im.example/pc' sid=''>";
        XmlAssert.Same(string.Format(head, "d-1") + "<reason><decline/></reason></jingle></iq>", stanzas[0]);
        // The form without a callback writes its last argument as the reason text, ahead of the
        // decline element.
        XmlAssert.Same(string.Format(head, "d-2") + "<reason>busy<decline/></reason></jingle></iq>", stanzas[1]);
        XmlAssert.Same("<iq xmlns='jabber:client' type='set' id='e-1' to='bob@im.example'>"
            + "<jingle xmlns='urn:xmpp:jingle:1' action='session-terminate' sid=''><reason><success/></reason></jingle></iq>", stanzas[2]);
        // Replying to d-1 runs the callback given to the first decline.
        server.Reply("<iq type='result' id='d-1'/>");
        Assert.True(called.WaitOne(5000));
    }
}
