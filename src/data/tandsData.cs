namespace talveno.data
{
	/// <summary>
	/// 時系列データ
	/// </summary>
	public struct tandsData
	{
		/// <summary>
		/// Tickタイム
		/// </summary>
		public int tick;

		/// <summary>
		/// 現在値
		/// </summary>
		public double pri;

		/// <summary>
		/// 出来高
		/// </summary>
		public int vol;

		/// <summary>
		/// 前回からの出来高の変化量
		/// </summary>
		public int dvol;

		/// <summary>
		/// 現在値詳細時刻
		/// </summary>
		public string time;

		/// <summary>
		/// 毎秒あたりの履歴件数
		/// </summary>
		public double pvel;

		/// <summary>
		/// pvel算出済みフラグ
		/// </summary>
		public bool pvelFlg;

		/// <summary>
		/// 毎秒あたりの出来高の変化量
		/// </summary>
		public double vvel;

		/// <summary>
		/// vvel算出済みフラグ
		/// </summary>
		public bool vvelFlg;

		/// <summary>
		/// VWAP
		/// </summary>
		public double vwap;

		/// <summary>
		/// vwap算出済みフラグ
		/// </summary>
		public bool vwapFlg;
	}
}
