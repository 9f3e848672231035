using System;

namespace MusicExtractor.TaskSchedulers
{
    #region Task flags

    /// <summary>
    /// Contains values that instruct the running behavior of a task.
    /// </summary>
    [Flags]
    public enum TaskFlags
    {
        /// <summary>
        /// 固定されていないフラグ。
        /// </summary>
        None = 0x0,
        /// <summary>
        /// 対話式実行の際にタスクとしてコマンドラインプロンプトの表示を行います。一般的に、SYSTEM 権限でタスクを実行してください。
        /// </summary>
        Interactive = 0x1,
        /// <summary>
        /// 実行の完了後にタスクを消去します。
        /// </summary>
        DeleteWhenDone = 0x2,
        /// <summary>
        /// このタスクを開始しません。
        /// </summary>
        Disabled = 0x4,
        /// <summary>
        /// マシンがアイドル時のみタスクを開始します。
        /// </summary>
        StartOnlyIfIdle = 0x10,
        /// <summary>
        /// アイドルの終了の際にタスクを殺します。要件として、<see cref="StartOnlyIfIdle"/> を通過させる必要があります。
        /// </summary>
        KillOnIdleEnd = 0x20,
        /// <summary>
        /// バッテリが稼働している場合、タスクが開始することから防ぎます。
        /// </summary>
        DontStartIfOnBatteries = 0x40,
        /// <summary>
        /// バッテリ稼働になってしまう場合、実行中のタスクを殺します。
        /// </summary>
        KillIfGoingOnBatteries = 0x80,
        /// <summary>
        /// ドッキングしているステーションが操作を行っている場合のみ、タスクを実行します。
        /// </summary>
        RunOnlyIfDocked = 0x100,
        /// <summary>
        /// 対話を行わないタスクとして、タスクを実行します。コンピュータオブジェクトリスト上に、タスクを表示しません。SYSTEM　権限でタスクを実行してください。
        /// </summary>
        Hidden = 0x200,
        /// <summary>
        /// ネットワーク コネクション上で有効な場合にのみ、タスクを実行します。
        /// </summary>
        RunIfConnectedToInternet = 0x400,
        /// <summary>
        /// タスク開始時にアイドルであることを予想している場合に、アイドル状態の再開をタスクに行なわせます。
        /// </summary>
        RestartOnIdleResume = 0x800,
        /// <summary>
        /// システム待機モードから、タスクがウェイク状態になることに対応する待機状態を行ないます。
        /// </summary>
        SystemRequired = 0x1000,
        /// <summary>
        /// 誰かがログオンしている場合のみ、タスクを実行します。
        /// </summary>
        RunOnlyIfLoggedOn = 0x2000
    }


    /// <summary>
    /// Indicates the current status of a task.
    /// </summary>
    public enum TaskStatus
    {
        /// <summary>
        /// This task is ready to run at its next scheduled time.
        /// </summary>
        Ready = 0x41300,
        /// <summary>
        /// This task is currently running.
        /// </summary>
        Running = 0x41301,
        /// <summary>
        /// タスクにトリガがありません。
        /// </summary>
        NotScheduled = 0x41305
    }
    #endregion

    #region Trigger flags

    /// <summary>
    /// Contains flags that instruct the execution limitations of a trigger.
    /// </summary>
    [Flags]
    public enum TriggerFlags
    {
        /// <summary>
        /// No flags set.
        /// </summary>
        None = 0x0,
        /// <summary>
        /// 指定した日付で実行を終了します。
        /// </summary>
        HasEndDate = 0x1,
        /// <summary>
        /// 特定の時間に達したら、このトリガのために発動されるすべてのタスクを強制終了します。指定された時間による制限は、実行時間のカウントの開始を源に経過します。 
        /// </summary>
        KillAtDurationEnd = 0x2,
        /// <summary>
        /// このトリガから発生する task の開始を抑制または無効にします。
        /// </summary>
        Disabled = 0x4
    }

    /// <summary>
    /// Specifies the type of trigger that starts a task.
    /// </summary>
    public enum TriggerType
    {
        /// <summary>
        /// The trigger starts a task at a specific date and time.
        /// </summary>
        Once = 0,
        /// <summary>
        /// The trigger starts a task once a day.
        /// </summary>
        Daily,
        /// <summary>
        /// The trigger starts a task once a week on multiple days.
        /// </summary>
        Weekly,
        /// <summary>
        /// The trigger starts a task once a month on multiple days.
        /// </summary>
        MonthlyDate,
        /// <summary>
        /// The trigger starts a task once a month on set days.
        /// </summary>
        MonthlyDayOfWeek,
        /// <summary>
        /// The trigger starts the task the first time the system is idle after a specific period of time.
        /// </summary>
        OnIdle,
        /// <summary>
        /// The trigger starts the task when ever the system starts as a service.
        /// </summary>
        AtSystemStart,
        /// <summary>
        /// The trigger starts a task when a specific user logs into the system.
        /// </summary>
        AtLogon
    }
    #endregion

    #region flags

    /// <summary>
    /// 1 年のうちの、月の値。
    /// </summary>
    /// <remarks>
    /// 複数の値をとるビットフィールド
    /// </remarks>
    [Flags]
    public enum Months : short
    {
        /// <summary>
        /// 固定されないフラグ。
        /// </summary>
        None = 0x0000,
        /// <summary>
        /// January
        /// </summary>
        January = 0x0001,
        /// <summary>
        /// February
        /// </summary>
        February = 0x0002,
        /// <summary>
        /// March
        /// </summary>
        March = 0x0004,
        /// <summary>
        /// April
        /// </summary>
        April = 0x0008,
        /// <summary>
        /// May
        /// </summary>
        May = 0x0010,
        /// <summary>
        /// June
        /// </summary>
        June = 0x0020,
        /// <summary>
        /// July
        /// </summary>
        July = 0x0040,
        /// <summary>
        /// August
        /// </summary>
        August = 0x0080,
        /// <summary>
        /// September
        /// </summary>
        September = 0x0100,
        /// <summary>
        /// October
        /// </summary>
        October = 0x0200,
        /// <summary>
        /// November
        /// </summary>
        November = 0x0400,
        /// <summary>
        /// December
        /// </summary>
        December = 0x0800
    }

    /// <summary>
    /// トリガを実行する曜日。
    /// </summary>
    [Flags]
    public enum DaysOfWeek : short
    {
        /// <summary>
        /// 固定されないフラグ。
        /// </summary>
        None = 0x0,
        /// <summary>
        /// 日曜日。
        /// </summary>
        Sunday = 0x1,
        /// <summary>
        /// 月曜日。
        /// </summary>
        Monday = 0x2,
        /// <summary>
        /// 火曜日。
        /// </summary>
        Tuesday = 0x4,
        /// <summary>
        /// 水曜日。
        /// </summary>
        Wednesday = 0x8,
        /// <summary>
        /// 木曜日。
        /// </summary>
        Thursday = 0x10,
        /// <summary>
        /// 金曜日。
        /// </summary>
        Friday = 0x20,
        /// <summary>
        /// 土曜日。
        /// </summary>
        Saturday = 0x40
    }
    #endregion

    #region その他
    /// <summary>
    /// Indicates what week of the month, a task is scheduled to run.
    /// </summary>
    public enum WhichWeek : short
    {
        /// <summary>
        /// First week of the month.
        /// </summary>
        FirstWeek = 1,
        /// <summary>
        /// Second week of the month.
        /// </summary>
        SecondWeek,
        /// <summary>
        /// Third week of the month.
        /// </summary>
        ThirdWeek,
        /// <summary>
        /// Fourth week of the month.
        /// </summary>
        FourthWeek,
        /// <summary>
        /// Last week of the month.
        /// </summary>
        LastWeek
    }
    #endregion
}
