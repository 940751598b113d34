using System;


namespace agsXMPP
{
	/// <summary>
	/// Message/IQ/Stanza Id Class
	/// </summary>
	public class Id
	{
        /// <summary>
        /// Counter and settings are static, so all ids in the process share them.
        /// </summary>
        private static long     m_id        = 0;
        private static string   m_Prefix    = "TyXMPP_";
        private static IdType   m_Type      = IdType.Numeric;
        
        public Id()
		{		
		}

        public static IdType Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        /// <summary>
        /// return a unique non repeating id, sample: TyXMPP_1
        /// </summary>
        /// <returns></returns>
        public static string GetNextId()
        {
            switch (m_Type)
            {
                // Guid mode neither uses nor advances the numeric counter.
                case IdType.Guid :
                    return m_Prefix + Guid.NewGuid().ToString();
                default:
                    // Increments before formatting, so the first id, also after Reset, is
                    // TyXMPP_1.
                    m_id++;
                    return m_Prefix + m_id.ToString();
            }            
        }

        /// <summary>
        /// reset the id counter to 0
        /// </summary>
        public static void Reset()
        {
            m_id = 0;
        }

        /// <summary>
        /// the prefix of the ids
        /// </summary>
        public static string Prefix
        {
            get	{return m_Prefix;}
            set 
            {
                // A null prefix is stored as an empty string, so ids then carry no prefix.
                if (value == null)
                    m_Prefix = "";
                else
                    m_Prefix = value;
            }
        }
	}
}
