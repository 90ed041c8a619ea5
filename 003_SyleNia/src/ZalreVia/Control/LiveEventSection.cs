/*
 * Holds one labelled group of live events with the date the group starts at and the time bucket it
 * came from. LiveLoader builds these, and the same enum also serves as its time filter.
 */
using System;
using System.Collections.ObjectModel;

namespace ZalreVia.Control
{
	public class LiveEventSection
	{
		public LiveEventSection (DateTime day, ReadOnlyCollection<LiveEvent> events, string name, TYPE type)
		{
			this.Date = day;
			this.Events = events;
			this.Name = name;
			this.SectionType = type;
		}

		public enum TYPE{
			ALL,
			NOW,
			TODAY,
			THIS_WEEK,
			THIS_MONTH
		};

		public DateTime Date { get; private set; }
		public ReadOnlyCollection<LiveEvent> Events { get; private set; }
		public string Name { get; private set; }
		public TYPE SectionType {get;set;}
	}
}
