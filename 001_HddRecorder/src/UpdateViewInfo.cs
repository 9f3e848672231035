namespace MusicExtractor
{
	/// <summary>
	/// 画面更新の登録に使うデリゲート
	/// </summary>
	public delegate void UpdateViewInfo();
}
