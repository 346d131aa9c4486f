namespace talveno
{
	/// <summary>
	/// RTSセットアップファイルのパスと銘柄を持つバインダ
	/// </summary>
	public struct DispStruct
	{
		/// <summary>
		/// RTSセットアップファイルのパス
		/// </summary>
		public string logfile;

		/// <summary>
		/// 銘柄名
		/// </summary>
		public string rssname;
	}
}
