/*
 * Exposes read-only, application-scoped settings through one shared instance. Each getter casts
 * the value stored under the property's name. Application scope gives these properties no setters,
 * and a value missing from app.config falls back to the attribute's default.
 */
namespace MusicExtractor.Properties
{
	/// <summary>
	/// アプリケーション設定（読み取り専用、既定値は app.config）
	/// </summary>
	internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
	{
		/// <summary>
		/// Synchronized wraps the instance so that access from several threads is serialized.
		/// Default returns this same object on every call.
		/// </summary>
		private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

		public static Settings Default
		{
			get { return defaultInstance; }
		}

		/// <summary>
		/// 録音中もモニター（レンダラ）を残す
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool AfterMonitor
		{
			get { return ((bool)(this["AfterMonitor"])); }
		}

		/// <summary>
		/// シーク可否を調べずに直接切り出す
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool DirectCutting
		{
			get { return ((bool)(this["DirectCutting"])); }
		}

		/// <summary>
		/// 開発者モード
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("False")]
		public bool DeveloperMode
		{
			get { return ((bool)(this["DeveloperMode"])); }
		}

		/// <summary>
		/// タスクスケジューラで起動する時間（録音開始の何分前か）
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("1")]
		public int SchedulerPretime
		{
			// Counted in minutes. With the default of 1, a recording starting at 21:00 would have
			// the task start at 20:59.
			get { return ((int)(this["SchedulerPretime"])); }
		}

		/// <summary>
		/// BootTimerで起動する時間（録音開始の何分前か）
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("5")]
		public int BootTimerPretime
		{
			// With the default of 5, a recording at 21:00 would have BootTimer start at 20:55,
			// four minutes earlier than the task scheduler's default.
			get { return ((int)(this["BootTimerPretime"])); }
		}

		/// <summary>
		/// 開発者モードで読む番組の曲リストの場所（yyyy, MM, dd は日付に置き換える）
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("http://www.nhk.or.jp/ml/archive/csv/yyyyMMdd.txt")]
		public string ProgramListUrl
		{
			get { return ((string)(this["ProgramListUrl"])); }
		}

		/// <summary>
		/// 保存しない曲とみなす長さ（0.1秒単位）
		/// </summary>
		[global::System.Configuration.ApplicationScopedSettingAttribute()]
		[global::System.Configuration.DefaultSettingValueAttribute("600")]
		public int IgnoreMusicLength
		{
			// The unit is tenths of a second, so the default of 600 means 60 seconds.
			get { return ((int)(this["IgnoreMusicLength"])); }
		}
	}
}
