/*
 * Builds each kind of stanza element in memory, sets its properties and compares the result with
 * the expected XML, with no connection involved. Beyond the XML shape, the tests pin down several
 * behaviours: the shared id counter that iq constructors draw from, how single-child properties
 * replace or remove their child, how paged queries fall back to defaults, and how item lists pick
 * their own items out of mixed children. The id test changes static settings and restores them in
 * a finally block.
 */
using System;
using agsXMPP;
using agsXMPP.protocol.client;
using agsXMPP.protocol.extensions.bytestreams;
using agsXMPP.protocol.extensions.html;
using agsXMPP.protocol.extensions.jivesoftware.phone;
using agsXMPP.protocol.extensions.ping;
using agsXMPP.protocol.extensions.sendtime;
using agsXMPP.protocol.extensions.si;
using agsXMPP.protocol.iq.chat;
using agsXMPP.protocol.iq.group;
using agsXMPP.protocol.iq.org;
using agsXMPP.protocol.iq.roster;
using agsXMPP.protocol.iq.search;
using agsXMPP.protocol.iq.state;
using Xunit;
using PubSubSubscribe = agsXMPP.protocol.extensions.pubsub.Subscribe;
using EventItem = agsXMPP.protocol.extensions.pubsub.@event.Item;
using OwnerPubSub = agsXMPP.protocol.extensions.pubsub.owner.PubSub;
using agsXMPP.protocol.extensions.pubsub.owner;

public class StanzaTests
{
    static readonly Jid Me = new Jid("me@im.example");
    static readonly Jid Server = new Jid("im.example");
    /// <summary>
    /// The namespace of the group elements that use it; several other group elements below expect
    /// different namespaces, so it is not shared by all of them.
    /// </summary>
    const string Group = "http://im.fafacn.com/namespace/group";

    [Fact]
    public void IdsCountUpFromTheirPrefixAndResetToOne()
    {
        try
        {
            // Reset restarts the counter, so the first id is the prefix followed by 1.
            Id.Reset();
            Assert.Equal("TyXMPP_1", Id.GetNextId());
            Assert.Equal("TyXMPP_2", Id.GetNextId());

            // Guid ids are the prefix plus a GUID and do not move the counter, so switching back
            // to Numeric continues at 3.
            Id.Type = IdType.Guid;
            Guid guid;
            Assert.True(Guid.TryParse(Id.GetNextId().Substring("TyXMPP_".Length), out guid));
            Id.Type = IdType.Numeric;
            Assert.Equal("TyXMPP_3", Id.GetNextId());

            // A null prefix reads back as empty, which gives bare numbers; the RosterIq
            // constructor takes the next id, 2, from the same counter.
            Id.Prefix = null;
            Assert.Equal("", Id.Prefix);
            Id.Reset();
            Assert.Equal("1", Id.GetNextId());
            Assert.Equal("2", new RosterIq().Id);
        }
        finally
        {
            // Type and Prefix are static, so the later tests need their defaults restored.
            Id.Type = IdType.Numeric;
            Id.Prefix = "TyXMPP_";
        }
    }

    [Fact]
    public void GroupStanzasGiveTheirXml()
    {
        GroupChat chat = new GroupChat();
        chat.GroupId = "g1";
        chat.Text = "hello";
        chat.Image = "a.png";
        chat.Html = new Html();
        GroupChatIq chatIq = new GroupChatIq(IqType.set);
        chatIq.Query = chat;
        // The children appear in the order they were set: text, image, then html.
        XmlAssert.Same("<iq xmlns='jabber:client' type='set' id='" + chatIq.Id + "'><groupchat xmlns='" + Group + "' groupid='g1'>"
            + "<text>hello</text><image>a.png</image><html xmlns='http://jabber.org/protocol/xhtml-im'/></groupchat></iq>", chatIq);

        GroupCreate create = new GroupCreate();
        // AddChild with no argument creates a groupitem, the same as adding one explicitly.
        create.AddChild();
        create.AddChild(new GroupItem());
        XmlAssert.Same("<creategroup xmlns='http://im.example/namespace/group'><groupitem/><groupitem/></creategroup>", create);

        GroupItems list = new GroupItems();
        list.Ver = "888888";
        list.AddGroupItem();
        XmlAssert.Same("<groupinfo xmlns='http://im.example/namespace/group' ver='888888'><groupitem/></groupinfo>", list);

        MeetingMayTalk talk = new MeetingMayTalk();
        talk.GroupId = "g1";
        talk.Member = "m1";
        XmlAssert.Same("<maytalk xmlns='http://im.chatvendor.example/namespace/group' groupid='g1' member='m1'/>", talk);
        MeetingMemberAdd meeting = new MeetingMemberAdd();
        meeting.GroupId = "1000_2000";
        XmlAssert.Same("<inmeeting xmlns='http://im.example/namespace/group' groupid='1000_2000'/>", meeting);

        QueryGroupShareFile query = new QueryGroupShareFile();
        query.GroupID = "g1";
        // The integer page settings are written as attribute text.
        query.PageIndex = 2;
        query.PageSize = 50;
        XmlAssert.Same("<querygroupsharefile xmlns='http://im.syrilia.com/namespace/group' groupid='g1' pageindex='2' pagesize='50'/>", query);
        TakeShareFile take = new TakeShareFile();
        take.GroupID = "g1";
        take.FileName = "a.doc";
        XmlAssert.Same("<takesharefile xmlns='http://im.syrilia.com/namespace/group' groupid='g1' filename='a.doc'/>", take);

        // The three-argument constructor sets to and then from, and builds the rawrequest query in
        // advance, so Query can be filled at once.
        RawRequestIQ raw = new RawRequestIQ(IqType.get, Server, Me);
        raw.Query.GroupID = "g1";
        // EmployName writes the attribute spelled employeName, and RAWTYPE_AUDIOVIDEO writes the
        // value audiovideo.
        raw.Query.EmployName = "Wang";
        raw.Query.RawType = RawRequest.RAWTYPE_AUDIOVIDEO;
        XmlAssert.Same("<iq xmlns='jabber:client' type='get' id='" + raw.Id + "' to='im.example' from='me@im.example'>"
            + "<rawrequest xmlns='" + Group + "' groupid='g1' employeName='Wang' rawtype='audiovideo'/></iq>", raw);

        SetGroupMemberRole role = new SetGroupMemberRole();
        role.GroupId = "g1";
        role.EmployeeId = "e1";
        role.GroupRole = "manager";
        SetGroupMemberRoleIq roleIq = new SetGroupMemberRoleIq(IqType.set);
        roleIq.Query = role;
        XmlAssert.Same("<iq xmlns='jabber:client' type='set' id='" + roleIq.Id + "'>"
            + "<setgroupmemberrole xmlns='" + Group + "' groupid='g1' employeeid='e1' grouprole='manager'/></iq>", roleIq);
    }

    [Fact]
    public void OrganisationStanzasGiveTheirXml()
    {
        const string Employee = "http://im.syrilia.com/namespace/employee";
        AddFriendGroupIQ add = new AddFriendGroupIQ(IqType.set, Server, Me);
        add.Query.GroupName = "Friends";
        XmlAssert.Same("<iq xmlns='jabber:client' type='set' id='" + add.Id + "' to='im.example' from='me@im.example'>"
            + "<addfriendgroup xmlns='" + Employee + "' groupname='Friends'/></iq>", add);
        // With two arguments only a to address is set; no from is written.
        RenameFriendGroupIQ rename = new RenameFriendGroupIQ(IqType.set, Server);
        XmlAssert.Same("<iq xmlns='jabber:client' type='set' id='" + rename.Id + "' to='im.example'><renamefriendgroup xmlns='" + Employee + "'/></iq>", rename);

        EmployeeQueryIq employees = new EmployeeQueryIq(IqType.get);
        employees.Query.Ver = "3";
        employees.Query.DeptId = "d1";
        employees.Query.Scope = "1";
        // AddEmployeeItem returns the child it added, so fields set on the item afterwards still
        // show in the iq.
        EmployeeItem item = employees.Query.AddEmployeeItem();
        item.EmployeeId = "e1";
        item.LoginName = "wang";
        XmlAssert.Same("<iq xmlns='jabber:client' type='get' id='" + employees.Id + "'>"
            + "<query xmlns='http://im.chatvendor.example/namespace/employee' ver='3' deptid='d1' scope='1'>"
            + "<item employeeid='e1' loginname='wang'/></query></iq>", employees);

        FriendGroupItem friend = new FriendGroupItem();
        friend.LoginName = "user@example";
        // An empty GroupName is kept as an empty attribute rather than dropped.
        friend.GroupName = "";
        XmlAssert.Same("<friendgroupitem loginname='user@example' groupname=''/>", friend);
    }

    [Fact]
    public void ChatShiftResultGivesItsXmlWithTheResultLowerCased()
    {
        // Here the second argument becomes to and the third from, giving a result addressed to me
        // and sent from the server.
        ShiftResultIQ shift = new ShiftResultIQ(IqType.result, Me, Server);
        // Result is stored lower-cased, so Success becomes success.
        shift.ResultInfo.Result = "Success";
        shift.ResultInfo.ChatTo = new Jid("li@im.example");
        shift.ResultInfo.NickName = "Li";
        XmlAssert.Same("<iq xmlns='jabber:client' type='result' id='" + shift.Id + "' to='me@im.example' from='im.example'>"
            + "<chatshiftresult xmlns='http://im.fafacn.com/namespace/employee' result='success' chatto='li@im.example' nickname='Li'/></iq>", shift);
        // With no chatto attribute, ChatTo still returns a Jid, and that Jid's text is null.
        Assert.Null(new ShiftInfo().ChatTo.ToString());
    }

    [Fact]
    public void RosterSearchAndStateSubscriptionGiveTheirXml()
    {
        RosterIq roster = new RosterIq(IqType.get);
        XmlAssert.Same("<iq xmlns='jabber:client' type='get' id='" + roster.Id + "'><query xmlns='jabber:iq:roster'/></iq>", roster);
        SearchIq search = new SearchIq(IqType.set, Server, Me);
        XmlAssert.Same("<iq xmlns='jabber:client' type='set' id='" + search.Id + "' to='im.example' from='me@im.example'><query xmlns='jabber:iq:search'/></iq>", search);

        SubscribeIq state = new SubscribeIq(IqType.get);
        // AddSubItem returns the new item, so its text can be set on the same line; the second
        // item stays empty.
        state.Query.AddSubItem().Value = "offline";
        state.Query.AddSubItem(new SubItem());
        XmlAssert.Same("<iq xmlns='jabber:client' type='get' id='" + state.Id + "'><subscribe xmlns='http://im.example/namespace/userstate'>"
            + "<subItem>offline</subItem><subItem/></subscribe></iq>", state);
        // Subscribe is another name for the same query element.
        Assert.Same(state.Query, state.Subscribe);
    }

    [Fact]
    public void ExtensionsGiveTheirXml()
    {
        // Constructor arguments land in attributes or text: dstaddr here, node and jid for the
        // pubsub subscribe, id for the event item, and element text for sendtime.
        XmlAssert.Same("<udpsuccess xmlns='http://jabber.org/protocol/bytestreams' dstaddr='mycapulet'/>", new UdpSuccess("mycapulet"));
        PhoneStatus phone = new PhoneStatus();
        // The enum is written by its name and reads back as the same value.
        phone.Status = PhoneStatusType.OPEN;
        XmlAssert.Same("<phone-status xmlns='http://jivesoftware.com/xmlns/phone' status='OPEN'/>", phone);
        Assert.Equal(PhoneStatusType.OPEN, phone.Status);
        XmlAssert.Same("<ping xmlns='urn:xmpp:ping'/>", new Ping());
        XmlAssert.Same("<subscribe xmlns='http://jabber.org/protocol/pubsub' node='news' jid='me@im.example'/>", new PubSubSubscribe("news", Me));
        XmlAssert.Same("<item xmlns='http://jabber.org/protocol/pubsub#event' id='i1'/>", new EventItem("i1"));
        OwnerPubSub owner = new OwnerPubSub();
        owner.Delete = new Delete();
        owner.Purge = new Purge();
        owner.Subscribers = new Subscribers();
        owner.Affiliates = new Affiliates();
        owner.Configure = new Configure();
        // The children appear in the order their properties were set.
        XmlAssert.Same("<pubsub xmlns='http://jabber.org/protocol/pubsub#owner'><delete/><purge/><subscribers/><affiliates/><configure/></pubsub>", owner);
        XmlAssert.Same("<sendtime xmlns='http://jabber.org/protocol/time'>2026-12-14 10:00:00</sendtime>", new Sendtime("2026-12-14 10:00:00"));
        SIIq si = new SIIq(IqType.set, Server, Me);
        XmlAssert.Same("<iq xmlns='jabber:client' type='set' id='" + si.Id + "' to='im.example' from='me@im.example'><si xmlns='http://jabber.org/protocol/si'/></iq>", si);
        Assert.Same(si.SI, si.Query);
        // The server-side Presence uses the jabber:server namespace instead of jabber:client.
        agsXMPP.protocol.server.Presence presence = new agsXMPP.protocol.server.Presence();
        presence.Type = PresenceType.subscribed;
        XmlAssert.Same("<presence xmlns='jabber:server' type='subscribed'/>", presence);
        XmlAssert.Same("<register xmlns='http://jabber.org/features/iq-register'/>", new agsXMPP.protocol.stream.feature.Register());
    }

    [Fact]
    public void SingleChildPropertiesReplaceTheirChildAndNullRemovesIt()
    {
        GroupChat chat = new GroupChat();
        chat.Html = new Html();
        Html second = new Html();
        // Setting a second Html replaces the first, leaving one child.
        chat.Html = second;
        Assert.Same(second, chat.Html);
        Assert.Single(chat.SelectElements(typeof(Html)));
        chat.Html = null;
        Assert.Null(chat.Html);

        OwnerPubSub owner = new OwnerPubSub();
        owner.Delete = new Delete();
        owner.Purge = new Purge();
        // Setting Delete again removes the old element and appends the new one, so delete moves
        // after purge.
        owner.Delete = new Delete();
        XmlAssert.Same("<pubsub xmlns='http://jabber.org/protocol/pubsub#owner'><purge/><delete/></pubsub>", owner);
        // Setting null removes each child, leaving an empty pubsub element.
        owner.Delete = null;
        owner.Purge = null;
        Assert.Null(owner.Delete);
        XmlAssert.Same("<pubsub xmlns='http://jabber.org/protocol/pubsub#owner'/>", owner);

        EventItem item = new EventItem("i1");
        item.Retract = true;
        // Setting Retract to true twice still gives one retract child, and false removes it.
        item.Retract = true;
        XmlAssert.Same("<item xmlns='http://jabber.org/protocol/pubsub#event' id='i1'><retract/></item>", item);
        item.Retract = false;
        Assert.False(item.Retract);
        XmlAssert.Same("<item xmlns='http://jabber.org/protocol/pubsub#event' id='i1'/>", item);

        PubSubSubscribe subscribe = new PubSubSubscribe("news", Me);
        Assert.Equal("me@im.example", subscribe.Jid.ToString());
        // A null Jid removes the jid attribute rather than writing an empty one.
        subscribe.Jid = null;
        Assert.Null(subscribe.Jid);
        Assert.False(subscribe.HasAttribute("jid"));
    }

    [Fact]
    public void ShareFilePagesDefaultToIndexZeroAndTwentyAPage()
    {
        // With no attributes the defaults are index 0 and 20 per page, and text that is not a
        // number falls back to the same defaults.
        QueryGroupShareFile query = new QueryGroupShareFile();
        Assert.Equal(0, query.PageIndex);
        Assert.Equal(20, query.PageSize);
        query.SetAttribute("pageindex", "two");
        query.SetAttribute("pagesize", "many");
        Assert.Equal(0, query.PageIndex);
        Assert.Equal(20, query.PageSize);
        query.PageIndex = 3;
        query.PageSize = 40;
        Assert.Equal(3, query.PageIndex);
        Assert.Equal(40, query.PageSize);
    }

    [Fact]
    public void ItemListsGiveOnlyTheirItemsInOrder()
    {
        EmployeeQuery employees = new EmployeeQuery();
        // Each Get...Items list starts empty, skips children of other types added with AddChild,
        // and keeps insertion order. The Add method with no argument creates the item, and the
        // form with one argument appends the item given.
        Assert.Empty(employees.GetEmployeeItems());
        EmployeeItem first = employees.AddEmployeeItem();
        employees.AddChild(new FriendGroupItem());
        EmployeeItem second = new EmployeeItem();
        employees.AddEmployeeItem(second);
        Assert.Equal(new[] { first, second }, employees.GetEmployeeItems());

        GroupItems groups = new GroupItems();
        Assert.Empty(groups.GetGroupItems());
        GroupItem group = groups.AddGroupItem();
        // A SubItem among the group items is left out of the list.
        groups.AddChild(new SubItem());
        Assert.Equal(new[] { group }, groups.GetGroupItems());

        Subscribe state = new Subscribe();
        Assert.Empty(state.GetSubItems());
        SubItem a = state.AddSubItem();
        state.AddChild(new GroupItem());
        SubItem b = state.AddSubItem();
        Assert.Equal(new[] { a, b }, state.GetSubItems());
    }
}
