/*
 * Delegate types for the event payloads used across the program; each takes the sender plus one
 * event-argument type, so handlers receive exactly that payload.
 */
namespace MusicExtractor
{
	public delegate void LevelUpdateEventHandler(object sender, LevelUpdateEventArgs e);

	public delegate void RecordStatusEventHandler(object sender, RecordStatusEventArgs e);

	public delegate void PercentageEventHandler(object sender, PercentageEventArgs e);

	public delegate void TimeStampEventHandler(object sender, TimeStampEventArgs e);

	public delegate void ShutdownEventHandler(object sender, DateTimeEventArgs e);

	public delegate void StringEventHandler(object sender, StringEventArgs e);
}
