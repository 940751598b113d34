namespace agsXMPP.protocol.server
{
	/// <summary>
	/// Summary description for Presence.
	/// </summary>
	public class Presence : agsXMPP.protocol.client.Presence
	{
		public Presence()
		{
			// Server-namespace presence; only the namespace differs from the client presence.
			Namespace = Uri.SERVER;
		}
	}
}
