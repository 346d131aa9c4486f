namespace talveno.data
{
	/// <summary>
	/// 1時系列データを構成する項目ごとのデータ
	/// </summary>
	public class chkData
	{
		/// <summary>
		/// 項目値
		/// </summary>
		public string dat;
		
		/// <summary>
		/// 項目値設定済みフラグ
		/// </summary>
		public bool flg;
		
		/// <summary>
		/// 1時系列データを構成する項目ごとのデータのコンストラクタ
		/// </summary>
		public chkData()
		{
		}

		/// <summary>
		///1時系列データを構成する項目ごとのデータのコンストラクタ（初期値を渡す場合）
		/// </summary>
		/// <param name="trgDat">初期値</param>
		public chkData(string trgDat)
		{
			// Used with ":" for the time item, so store can see that no detail time has arrived
			// yet.
			dat = trgDat;
		}

		/// <summary>
		/// 項目値設定済みフラグのクリア
		/// </summary>
		public void clear()
		{
			flg = false;
		}

		/// <summary>
		/// 項目値の入力
		/// </summary>
		/// <param name="trg">入力値</param>
		public void set(string trg)
		{
			// set always marks the item as received; clear resets only the flag and leaves dat as
			// the last value.
			dat = trg;
			flg = true;
		}
	}
}
