/*
 * Moves a date back to the latest given weekday, at midnight.
 */
using System;

public static class DateTimeExtensions
{
	public static DateTime StartOfWeek (this DateTime dt, DayOfWeek startOfWeek)
	{
		// Adding 7 keeps the difference non-negative; a Wednesday with a Monday start gives (7 +
		// (3 - 1)) % 7 = 2 days back, and a Sunday gives (7 + (0 - 1)) % 7 = 6.
		int diff = (7 + (dt.DayOfWeek - startOfWeek)) % 7;
		return dt.Date.AddDays (-diff);
	}
}
