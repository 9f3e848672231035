/*
 * Checks how the coordinator turns a timer reservation into the next recording start and stop.
 * Each test sets MyTimerReserve, calls the private UpdateTimer with a given current time through
 * reflection, and reads the resulting MyHistory. Every case is computed from Wednesday noon, so
 * the expected dates follow from which weekday or time of day has already passed. In each of the
 * three cases with a stop earlier than the start, the stop lands on the following day.
 */
using System;
using System.Reflection;
using Xunit;

namespace MusicExtractor.Tests
{
	/// <summary>
	/// 予約録音の次の開始と終了（cUCoordinator の時刻の決まり）
	/// </summary>
	public class CoordinatorTests
	{
		// 2026/12/09 は水曜日
		private static readonly DateTime k_wednesdayNoon = new DateTime(2026, 12, 9, 12, 0, 0);

		/// <summary>
		/// The method is found by name and as non-public. If it is renamed or made public,
		/// GetMethod returns null and Invoke throws. MyHistory is read before the coordinator is
		/// disposed.
		/// </summary>
		private static cUHistoryItem Schedule(cUTimerItem reserve, DateTime lastTime)
		{
			using (cUCoordinator coordinator = new cUCoordinator())
			{
				coordinator.MyTimerReserve = reserve;
				typeof(cUCoordinator).GetMethod("UpdateTimer", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(coordinator, new object[] { lastTime });
				return coordinator.MyHistory;
			}
		}

		/// <summary>
		/// Builds an item that is switched on, with times parsed as hours and minutes, e.g. "23:00"
		/// gives 23 hours; the caller sets the day rule.
		/// </summary>
		private static cUTimerItem Reserve(string start, string stop)
		{
			cUTimerItem item = new cUTimerItem();
			item.IsOn = true;
			item.StartTime = TimeSpan.Parse(start);
			item.StopTime = TimeSpan.Parse(stop);
			return item;
		}

		[Fact]
		public void FixedDayStopPastMidnightEndsNextDay()
		{
			cUTimerItem item = Reserve("23:00", "01:00");
			item.IsFixday = true;
			item.FixDate = new DateTime(2026, 12, 11);
			cUHistoryItem history = Schedule(item, k_wednesdayNoon);
			// 23:00 on the 11th with a 01:00 stop gives a stop at 01:00 on the 12th, and a future
			// fixed day leaves the item on.
			Assert.Equal(new DateTime(2026, 12, 11, 23, 0, 0), history.StartTime);
			Assert.Equal(new DateTime(2026, 12, 12, 1, 0, 0), history.StopTime);
			Assert.True(item.IsOn);
		}

		[Fact]
		public void FixedDayInThePastIsTurnedOff()
		{
			cUTimerItem item = Reserve("10:00", "11:00");
			item.IsFixday = true;
			// 1 December is before the current 9 December, so UpdateTimer is expected to clear
			// IsOn.
			item.FixDate = new DateTime(2026, 12, 1);
			Schedule(item, k_wednesdayNoon);
			Assert.False(item.IsOn);
		}

		[Fact]
		public void EveryDayMovesToTomorrowOnceTodaysStopHasPassed()
		{
			cUTimerItem item = Reserve("10:00", "11:00");
			item.IsEveryday = true;
			// At noon today's 10:00 to 11:00 is over, so the next run is Thursday the 10th.
			cUHistoryItem history = Schedule(item, k_wednesdayNoon);
			Assert.Equal(new DateTime(2026, 12, 10, 10, 0, 0), history.StartTime);
			Assert.Equal(new DateTime(2026, 12, 10, 11, 0, 0), history.StopTime);

			item = Reserve("11:30", "12:30");
			item.IsEveryday = true;
			// The 12:30 stop is still ahead at noon, so this item stays on today even though its
			// 11:30 start has passed.
			history = Schedule(item, k_wednesdayNoon);
			Assert.Equal(new DateTime(2026, 12, 9, 11, 30, 0), history.StartTime);
		}

		[Fact]
		public void EveryDayStopPastMidnightEndsNextDay()
		{
			cUTimerItem item = Reserve("23:00", "01:00");
			item.IsEveryday = true;
			cUHistoryItem history = Schedule(item, k_wednesdayNoon);
			Assert.Equal(new DateTime(2026, 12, 9, 23, 0, 0), history.StartTime);
			Assert.Equal(new DateTime(2026, 12, 10, 1, 0, 0), history.StopTime);
		}

		[Fact]
		public void WeekdaysTakeTheNearestChosenDay()
		{
			cUTimerItem item = Reserve("10:00", "11:00");
			item.IsMonday = true;
			item.IsFriday = true;
			// From Wednesday the 9th, Friday the 11th comes before Monday the 14th.
			cUHistoryItem history = Schedule(item, k_wednesdayNoon);
			Assert.Equal(new DateTime(2026, 12, 11, 10, 0, 0), history.StartTime);
			Assert.Equal(new DateTime(2026, 12, 11, 11, 0, 0), history.StopTime);

			item.IsWednesday = true;
			item.StartTime = TimeSpan.Parse("13:00");
			item.StopTime = TimeSpan.Parse("14:00");
			// Adding Wednesday with a 13:00 start that is still ahead makes today the nearest day.
			history = Schedule(item, k_wednesdayNoon);
			Assert.Equal(new DateTime(2026, 12, 9, 13, 0, 0), history.StartTime);
		}

		[Fact]
		public void WeekdayWhosePassedComesBackNextWeek()
		{
			cUTimerItem item = Reserve("09:00", "10:00");
			item.IsWednesday = true;
			// 09:00 today has passed and Wednesday is the only day chosen, so the next start is
			// seven days later, on the 16th.
			cUHistoryItem history = Schedule(item, k_wednesdayNoon);
			Assert.Equal(new DateTime(2026, 12, 16, 9, 0, 0), history.StartTime);
		}

		[Fact]
		public void WeekdayStopPastMidnightEndsNextDay()
		{
			cUTimerItem item = Reserve("23:00", "01:00");
			item.IsWednesday = true;
			cUHistoryItem history = Schedule(item, k_wednesdayNoon);
			Assert.Equal(new DateTime(2026, 12, 9, 23, 0, 0), history.StartTime);
			Assert.Equal(new DateTime(2026, 12, 10, 1, 0, 0), history.StopTime);
		}
	}
}
