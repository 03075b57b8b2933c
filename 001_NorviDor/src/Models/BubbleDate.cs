/*
 * Works out the calendar date printed for one blister position in a pack, given the facility's
 * week start day and the date the pack starts. The constructor reads facility.StartDay and calls
 * the matching routine, which compares that day with the weekday of the pack start and sets
 * printDate. All the work happens in the constructor, so printDate is ready as soon as the object
 * exists. Each routine applies the same rule shifted by one day: positions count from the
 * facility's start day and land inside the seven days that begin at the pack start date.
 */
using System;
namespace NorviDor.Models
{
	public class BubbleDate: IDisposable
	{
		/// <summary>
		/// Holds the result. It starts as the pack start date and keeps that value when StartDay is
		/// outside 1 to 7, since no case then matches.
		/// </summary>
		public DateTime printDate;
		DayOfWeek dow;
		DateTime packStartDate;
		/// <summary>
		/// Position counted from the facility start day, where 0 is the start day itself.
		/// </summary>
		int blisterPost;

		/// <summary>
		/// The facility is read only for StartDay and is not kept.
		/// </summary>
		public BubbleDate(Facility facility, DateTime _packStartDate, int _blisterPost)
		{
			packStartDate = _packStartDate;
			blisterPost = _blisterPost;
			// dow must be set before the switch, because every routine picks its branch from it.
			dow = packStartDate.DayOfWeek;
			printDate = packStartDate;

			// Values 1 to 7 pick Monday to Sunday as the day that position 0 falls on.
			switch (facility.StartDay)
			{
				case 1:
					doMonday();
					break;
				case 2:
					doTuesday();
					break;
				case 3:
					doWednesday();
					break;
				case 4:
					doThursday();
					break;
				case 5:
					doFriday();
					break;
				case 6:
					doSaturday();
					break;
				case 7:
					doSunday();
					break;
			}
		}
		/// <summary>
		/// Let k be the days from Monday forward to the pack's start weekday. Positions below k
		/// wrap into the following week with offset 7 - k + blisterPost, and the rest use
		/// blisterPost - k. Example: a pack starting Thursday (k = 3) with position 1 gives 4 + 1 =
		/// 5 days, the next Tuesday, while position 4 gives 1 day, Friday.
		/// </summary>
		void doMonday()
		{
			switch (dow)
			{
				case DayOfWeek.Monday:
					// The pack starts on the facility start day, so the offset is the position
					// itself with no wrapping.
					printDate = packStartDate.AddDays(blisterPost);
					break;
				case DayOfWeek.Tuesday:
					// Position 0 is Monday, which comes six days after a Tuesday start.
					if (blisterPost == 0)
					{
						printDate = packStartDate.AddDays(6);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 1);
					}
					break;
				case DayOfWeek.Wednesday:
					// Positions 0 and 1 (Monday and Tuesday) fall before Wednesday and wrap to the
					// next week, giving 5 or 6 days.
					if (blisterPost >= 0 && blisterPost <= 1)
					{
						printDate = packStartDate.AddDays(5 + blisterPost);
					}
					else
					{
						// Positions 2 and up count from Wednesday itself. A negative position also
						// lands here and gives a date before the pack start.
						printDate = packStartDate.AddDays(blisterPost - 2);
					}
					break;
				// Thursday is three days after Monday, so the wrap offset is 4 plus the position.
				case DayOfWeek.Thursday:
					if (blisterPost >= 0 && blisterPost <= 2)
					{
						printDate = packStartDate.AddDays(4 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 3);
					}
					break;
				case DayOfWeek.Friday:
					if (blisterPost >= 0 && blisterPost <= 3)
					{
						printDate = packStartDate.AddDays(3 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 4);
					}
					break;
				case DayOfWeek.Saturday:
					if (blisterPost >= 0 && blisterPost <= 4)
					{
						printDate = packStartDate.AddDays(2 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 5);
					}
					break;
				case DayOfWeek.Sunday:
					// On a Sunday start, six of the seven positions wrap, and only position 6
					// (Sunday) gives offset 0.
					if (blisterPost >= 0 && blisterPost <= 5)
					{
						printDate = packStartDate.AddDays(1 + blisterPost);
					}
					else
					{
						// Positions above 6 are not wrapped and give dates past the seven-day
						// window; for example, 8 - 6 = 2 days.
						printDate = packStartDate.AddDays(blisterPost - 6);
					}
					break;
			}
		}

		/// <summary>
		/// Same rule with Tuesday as position 0. Example: Tuesday is six days on from a Monday pack
		/// start, so positions 0 to 5 get 1 + position days (position 0, Tuesday, is the next day)
		/// and position 6 gets 0.
		/// </summary>
		void doTuesday()
		{
			switch (dow)
			{
				case DayOfWeek.Tuesday:
					printDate = packStartDate.AddDays(blisterPost);
					break;
				case DayOfWeek.Wednesday:
					if (blisterPost == 0)
					{
						printDate = packStartDate.AddDays(6);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 1);
					}
					break;
				case DayOfWeek.Thursday:
					if (blisterPost >= 0 && blisterPost <= 1)
					{
						printDate = packStartDate.AddDays(5 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 2);
					}
					break;
				case DayOfWeek.Friday:
					if (blisterPost >= 0 && blisterPost <= 2)
					{
						printDate = packStartDate.AddDays(4 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 3);
					}
					break;
				case DayOfWeek.Saturday:
					if (blisterPost >= 0 && blisterPost <= 3)
					{
						printDate = packStartDate.AddDays(3 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 4);
					}
					break;
				case DayOfWeek.Sunday:
					if (blisterPost >= 0 && blisterPost <= 4)
					{
						printDate = packStartDate.AddDays(2 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 5);
					}
					break;
				case DayOfWeek.Monday:
					if (blisterPost >= 0 && blisterPost <= 5)
					{
						printDate = packStartDate.AddDays(1 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 6);
					}
					break;
			}
		}

		/// <summary>
		/// Wednesday is position 0. Example: for a pack starting Saturday (three days on), position
		/// 2 wraps to 4 + 2 = 6 days, Friday, and position 5 gives 2 days, Monday.
		/// </summary>
		void doWednesday()
		{
			switch (dow)
			{
				case DayOfWeek.Wednesday:
					printDate = packStartDate.AddDays(blisterPost);
					break;
				case DayOfWeek.Thursday:
					if (blisterPost == 0)
					{
						printDate = packStartDate.AddDays(6);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 1);
					}
					break;
				case DayOfWeek.Friday:
					if (blisterPost >= 0 && blisterPost <= 1)
					{
						printDate = packStartDate.AddDays(5 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 2);
					}
					break;
				case DayOfWeek.Saturday:
					if (blisterPost >= 0 && blisterPost <= 2)
					{
						printDate = packStartDate.AddDays(4 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 3);
					}
					break;
				case DayOfWeek.Sunday:
					if (blisterPost >= 0 && blisterPost <= 3)
					{
						printDate = packStartDate.AddDays(3 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 4);
					}
					break;
				case DayOfWeek.Monday:
					if (blisterPost >= 0 && blisterPost <= 4)
					{
						printDate = packStartDate.AddDays(2 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 5);
					}
					break;
				case DayOfWeek.Tuesday:
					if (blisterPost >= 0 && blisterPost <= 5)
					{
						printDate = packStartDate.AddDays(1 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 6);
					}
					break;
			}
		}

		/// <summary>
		/// Thursday is position 0. Example: for a pack starting Tuesday (five days on), position 3
		/// (Sunday) gives 2 + 3 = 5 days, landing on Sunday.
		/// </summary>
		void doThursday()
		{
			switch (dow)
			{
				case DayOfWeek.Thursday:
					printDate = packStartDate.AddDays(blisterPost);
					break;
				case DayOfWeek.Friday:
					if (blisterPost == 0)
					{
						printDate = packStartDate.AddDays(6);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 1);
					}
					break;
				case DayOfWeek.Saturday:
					if (blisterPost >= 0 && blisterPost <= 1)
					{
						printDate = packStartDate.AddDays(5 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 2);
					}
					break;
				case DayOfWeek.Sunday:
					if (blisterPost >= 0 && blisterPost <= 2)
					{
						printDate = packStartDate.AddDays(4 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 3);
					}
					break;
				case DayOfWeek.Monday:
					if (blisterPost >= 0 && blisterPost <= 3)
					{
						printDate = packStartDate.AddDays(3 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 4);
					}
					break;
				case DayOfWeek.Tuesday:
					if (blisterPost >= 0 && blisterPost <= 4)
					{
						printDate = packStartDate.AddDays(2 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 5);
					}
					break;
				case DayOfWeek.Wednesday:
					if (blisterPost >= 0 && blisterPost <= 5)
					{
						printDate = packStartDate.AddDays(1 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 6);
					}
					break;
			}
		}

		/// <summary>
		/// Friday is position 0. Example: for a pack starting Monday (three days on), position 0
		/// gives 4 days, Friday, and position 3 (Monday) gives 0, the start date itself.
		/// </summary>
		void doFriday()
		{
			switch (dow)
			{
				case DayOfWeek.Friday:
					printDate = packStartDate.AddDays(blisterPost);
					break;
				case DayOfWeek.Saturday:
					if (blisterPost == 0)
					{
						printDate = packStartDate.AddDays(6);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 1);
					}
					break;
				case DayOfWeek.Sunday:
					if (blisterPost >= 0 && blisterPost <= 1)
					{
						printDate = packStartDate.AddDays(5 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 2);
					}
					break;
				case DayOfWeek.Monday:
					if (blisterPost >= 0 && blisterPost <= 2)
					{
						printDate = packStartDate.AddDays(4 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 3);
					}
					break;
				case DayOfWeek.Tuesday:
					if (blisterPost >= 0 && blisterPost <= 3)
					{
						printDate = packStartDate.AddDays(3 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 4);
					}
					break;
				case DayOfWeek.Wednesday:
					if (blisterPost >= 0 && blisterPost <= 4)
					{
						printDate = packStartDate.AddDays(2 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 5);
					}
					break;
				case DayOfWeek.Thursday:
					if (blisterPost >= 0 && blisterPost <= 5)
					{
						printDate = packStartDate.AddDays(1 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 6);
					}
					break;
			}
		}
		
		/// <summary>
		/// Saturday is position 0. Example: for a pack starting Wednesday (four days on), position
		/// 4 (Wednesday) gives 0 days, and position 1 (Sunday) gives 3 + 1 = 4 days.
		/// </summary>
		void doSaturday()
		{
			switch (dow)
			{
				case DayOfWeek.Saturday:
					printDate = packStartDate.AddDays(blisterPost);
					break;
				case DayOfWeek.Sunday:
					if (blisterPost == 0)
					{
						printDate = packStartDate.AddDays(6);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 1);
					}
					break;
				case DayOfWeek.Monday:
					if (blisterPost >= 0 && blisterPost <= 1)
					{
						printDate = packStartDate.AddDays(5 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 2);
					}
					break;
				case DayOfWeek.Tuesday:
					if (blisterPost >= 0 && blisterPost <= 2)
					{
						printDate = packStartDate.AddDays(4 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 3);
					}
					break;
				case DayOfWeek.Wednesday:
					if (blisterPost >= 0 && blisterPost <= 3)
					{
						printDate = packStartDate.AddDays(3 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 4);
					}
					break;
				case DayOfWeek.Thursday:
					if (blisterPost >= 0 && blisterPost <= 4)
					{
						printDate = packStartDate.AddDays(2 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 5);
					}
					break;
				case DayOfWeek.Friday:
					if (blisterPost >= 0 && blisterPost <= 5)
					{
						printDate = packStartDate.AddDays(1 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 6);
					}
					break;
			}
		}

		/// <summary>
		/// Sunday is position 0. Example: for a pack starting Friday (five days on), position 2
		/// (Tuesday) gives 2 + 2 = 4 days, and position 6 (Saturday) gives 1 day.
		/// </summary>
		void doSunday()
		{
			switch (dow)
			{
				case DayOfWeek.Sunday:
					printDate = packStartDate.AddDays(blisterPost);
					break;
				case DayOfWeek.Monday:
					if (blisterPost == 0)
					{
						printDate = packStartDate.AddDays(6);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 1);
					}
					break;
				case DayOfWeek.Tuesday:
					if (blisterPost >= 0 && blisterPost <= 1)
					{
						printDate = packStartDate.AddDays(5 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 2);
					}
					break;
				case DayOfWeek.Wednesday:
					if (blisterPost >= 0 && blisterPost <= 2)
					{
						printDate = packStartDate.AddDays(4 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 3);
					}
					break;
				case DayOfWeek.Thursday:
					if (blisterPost >= 0 && blisterPost <= 3)
					{
						printDate = packStartDate.AddDays(3 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 4);
					}
					break;
				case DayOfWeek.Friday:
					if (blisterPost >= 0 && blisterPost <= 4)
					{
						printDate = packStartDate.AddDays(2 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 5);
					}
					break;
				case DayOfWeek.Saturday:
					if (blisterPost >= 0 && blisterPost <= 5)
					{
						printDate = packStartDate.AddDays(1 + blisterPost);
					}
					else
					{
						printDate = packStartDate.AddDays(blisterPost - 6);
					}
					break;
			}
		}
		#region IDisposable Implementation

		/// <summary>
		/// Releases nothing; the interface only lets callers wrap the object in a using block.
		/// </summary>
		public void Dispose()
		{
		}
		#endregion
	}
}
