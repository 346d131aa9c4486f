/*
 * Stores each live item in arrival order, stamped with Environment.TickCount, and feeds it at once
 * to a running trade analyser whose finished rows are raised as RowData. AnaTandS instead replays
 * every stored item through a new analyser built with the given speed unit, so live rows and
 * replayed rows come from the same items.
 */
using System;
using System.Collections.Generic;
using DdeCnt;

namespace talveno.data
{
	/// <summary>
	/// 楽天RSSから受けたデータの管理（ログ再生のplayに当たる）
	/// </summary>
	public class comm
	{
		/// <summary>
		/// 受信したデータのリスト
		/// </summary>
		private List<LogData> lstLog = new List<LogData>();

		/// <summary>
		/// 受信ごとに時系列データを作るサーパン用の分析クラス
		/// </summary>
		private tands ts = new tands(null, 0);

		/// <summary>
		/// 時系列データが1件できたときのイベント
		/// </summary>
		public event tands.RowDataDlg RowData
		{
			add { ts.RowData += value; }
			remove { ts.RowData -= value; }
		}

		/// <summary>
		/// 受信したデータを積んで時系列データの分析に回す
		/// </summary>
		/// <param name="trg">受信データ</param>
		public void Add(ContentData trg)
		{
			LogData log = new LogData();
			log.Service = trg.Service;
			log.Topic = trg.Topic;
			log.Item = trg.Item;
			log.Data = trg.SData;
			log.Tick = Environment.TickCount;
			lstLog.Add(log);
			ts.Check(log);
		}

		/// <summary>
		/// 受信したデータから時系列データを構築する（play.AnaTandSと同じ）
		/// </summary>
		public List<tandsData> AnaTandS(string unit, int value)
		{
			// This local analyser has no RowData subscribers, so a replay calls no board handlers.
			tands ts = new tands(unit, value);
			foreach (LogData log in lstLog)
			{
				ts.Check(log);
			}
			return ts.TrgList;
		}
	}
}
