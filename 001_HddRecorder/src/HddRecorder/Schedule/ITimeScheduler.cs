/*
 * Declares how timer items are added, cleared and written out as schedules.
 */
namespace MusicExtractor
{
	/// <summary>
	/// 予約録音の起動スケジュールを書き出すインターフェース
	/// </summary>
	interface ITimeScheduler
	{
		void AddTimer(cUTimerItem item);

		void ClearTimers();

		void WriteSchedules();
	}
}
