namespace agsXMPP.protocol.extensions.jivesoftware.phone
{
    /// <summary>
    /// values of phone-status's status attribute
    /// </summary>
    public enum PhoneStatusType
    {
        OPEN
    }
}
