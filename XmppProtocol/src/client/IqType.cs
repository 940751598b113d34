/*
 * The four iq types, written lowercase as their member names.
 */
namespace agsXMPP.protocol.client
{
    public enum IqType
    {
        get,
        set,
        result,
        error
    }
}
