/*
 * Serializable application exception that adds no state, passing its message or serialized data to
 * System.ApplicationException.
 */
using System;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;

namespace Update.Log.LException
{
	[Serializable]
	public class AppErrException : System.ApplicationException, ISerializable
	{
		public AppErrException()
		{
		}
		public AppErrException(string sMsg) : base(sMsg)
		{

		}
		/// <summary>
		/// Deserialization constructor, which lets the exception be rebuilt from serialized data;
		/// the base restores the message.
		/// </summary>
		protected AppErrException(SerializationInfo info, StreamingContext context) 
			: base(info,context)
		{

		}
	}
}
