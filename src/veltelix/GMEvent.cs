/*
 * Static wrappers that forward analytics events, with an optional label or attribute map, to the
 * matching Umeng.Analytics.Event overloads.
 */
using System.Collections.Generic;

namespace veltelix
{
	public class GMEvent
	{
		public GMEvent ()
		{
			
		}

		public static void Event(string eventId)
		{
            Umeng.Analytics.Event(eventId);
		}


		public static void Event(string eventId, string label)
		{
            Umeng.Analytics.Event(eventId, label);
		}
		
		public static void Event(string eventId, Dictionary<string,string> attributes)
		{
			Umeng.Analytics.Event(eventId, attributes);
		}
	}
}
