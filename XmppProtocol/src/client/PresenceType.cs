/*
 * Subscription presence types, written into the type attribute by their names.
 */
namespace agsXMPP.protocol.client
{
    public enum PresenceType
    {
        subscribe,
        subscribed,
        unsubscribe,
        unsubscribed
    }
}
