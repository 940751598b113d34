namespace agsXMPP
{
    /// <summary>
    /// how Id.GetNextId builds an id after the prefix
    /// </summary>
    public enum IdType
    {
        Numeric,
        Guid
    }
}
