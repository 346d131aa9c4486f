using System;
using System.Collections.Generic;
using DdeCnt;

namespace talveno.data
{
	/// <summary>
	/// ログ再生用クラス
	/// </summary>
	public class play
	{
		#region フィールド

		/// <summary>
		/// インデックス 
		/// </summary>
		private int idx = 0;

		/// <summary>
		/// 総ログ件数
		/// </summary>
		private int count = 0;

		/// <summary>
		/// ログinのスタートTick
		/// </summary>
		private int logOfsTick = 0;

		/// <summary>
		/// 現在Tick
		/// </summary>
		private int curTick = 0;
		
		/// <summary>
		/// 前回Tick
		/// </summary>
		private int preTick = 0;

		/// <summary>
		/// 再生開始Tick
		/// </summary>
		private int iniTick = 0;

		/// <summary>
		/// 再生経過Tick(curTick - iniTick)*playRate
		/// </summary>
		private int playElapsed = 0;

		/// <summary>
		///再生レート（1～5段階）
		/// </summary>
		private int playRate = 0;

		/// <summary>
		/// ログインの再生開始時刻 tick
		/// </summary>
		private int logStartTime = 0;

		/// <summary>
		/// ログ再開始時刻 tick
		/// </summary>
		private int logReStartTime = 0;

		/// <summary>
		/// 再生開始設定時刻 tick
		/// </summary>
		private int playStartTime = 0;

		/// <summary>
		/// 再生再開始時刻 tick
		/// </summary>
		private int playRestartTime = 0;

		/// <summary>
		/// ログインの再生終了時刻 tick
		/// </summary>
		private int logEndTime = 0;

		/// <summary>
		/// 再生終了設定時刻 tick
		/// </summary>
		private int playEndTime = 0;

		/// <summary>
		/// ロードされたログのリスト
		/// </summary>
		private List<LogData> lstLog = new List<LogData>();

		/// <summary>
		/// ロードされたログの銘柄名
		/// </summary>
		private string name = "";
		
		/// <summary>
		/// ロードされたログのトピック
		/// </summary>
		private string topic = "";

		/// <summary>
		/// ログファイルに記録されている単位株数
		/// </summary>
		private int unitStock = 1;

		/// <summary>
		/// 進行方向フラグ　進行（進む＝true、戻る＝false）
		/// </summary>
		private bool dirFwd = true;

		#endregion

		#region

		/// <summary>
		/// ログ再生クラスのコンストラクタ
		/// </summary>
		/// <param name="trg">ロードされたログのリスト</param>
		public play(List<LogData> trg)
		{
			// clear empties lstLog before lstLog is replaced, so if trg is the same list as lstLog
			// its entries would be lost.
			clear();
			count = trg.Count;
			// trg must hold at least one entry, or indexing [0] throws.
			logOfsTick = trg[0].Tick;
			topic = trg[0].Topic;
			lstLog = trg;
			bool getName = false;
			bool getUnitstock = false;
			bool getStartTime = false;
			DateTime dt;
			foreach (LogData log in trg)
			{
				if((log.Item.Equals("更新時刻"))&&(!getStartTime))
				{
					try
					{
						dt = DateTime.Parse(log.Data);
						// Milliseconds since midnight from the hour and minute only; seconds are
						// dropped, e.g. 09:30:45 gives 34200000.
						logStartTime = ((dt.Hour * 60) + dt.Minute) * 60 * 1000;//mS
						getStartTime = true;
					}
					catch
					{ 
					}
				}
				if (log.Item.Equals("銘柄名称"))
				{
					name = log.Data;
					getName = true;
				}
				if (log.Item.Equals("単位株数"))
				{
					try
					{
						unitStock = int.Parse(log.Data);
						getUnitstock = true;
					}
					catch
					{
						unitStock = 1;
						getUnitstock = false;
					}
				}
				if((getName)&&(getUnitstock)&&	getStartTime)
				{
					break;
				}
			}
			if (!getName)
			{
				name = "ログに銘柄名称がありません";
			}
			if(!getUnitstock)
			{
				unitStock = 1;
			}
			// The log end time adds the Tick span of the whole log to the start time of day.
			logEndTime = logStartTime + (trg[trg.Count -1].Tick - trg[0].Tick);
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 再生中銘柄名字のプロパティ
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// 再生中銘柄のトピックのプロパティ
		/// </summary>
		public string Topic
		{
			get
			{
				return topic;
			}
		}

		/// <summary>
		/// 再生中についている現在添え字
		/// </summary>
		public int Idx
		{
			get
			{
				return idx;
			}
		}

		/// <summary>
		/// 再生中銘柄の総件数のプロパティ
		/// </summary>
		public int Count
		{
			get
			{
				return count;
			}
		}

		/// <summary>
		/// 再生開始からの経過Tick
		/// </summary>
		public int LogElapsed
		{
			get
			{
				if (idx < 0) return 0;
				try
				{
					return Math.Abs(lstLog[idx].Tick - logOfsTick);
				}
				catch
				{ 
				}
				return 0;
			}
		}

		/// <summary>
		/// 再生開始Tick
		/// </summary>
		public int LogOfsTick
		{
			get
			{
				return logOfsTick;
			}
		}

		/// <summary>
		/// 開始ログのTickデータのプロパティ
		/// </summary>
		public int IniTick
		{
			set
			{
				iniTick = value;
			}
		}

		/// <summary>
		/// 現在ログのTickデータのプロパティ
		/// </summary>
		public int CurTick
		{
			set
			{
				// After a direction change or search, preTick is 0, so the first value adds no
				// elapsed time.
				if (preTick == 0)
				{
					preTick = value;
				}
				else
				{
					preTick = curTick;
				}
				curTick = value;
				// Elapsed play time grows by the wall-tick delta times the rate; e.g. 200 ms at
				// rate 3 adds 600.
				playElapsed += (curTick - preTick) * playRate;
			}
		}

		/// <summary>
		/// 再生レートのプロパティ
		/// </summary>
		public int PlayRate
		{
			set
			{
				playRate = value;
			}
		}

		/// <summary>
		/// 添え字（再生中ログインの再生位置）の有効無効を判断するプロパティ
		/// </summary>
		public bool PutOk
		{
			get
			{
				if (dirFwd)
				{
					// Going forward, the entry is played once play time reaches the log time, both
					// measured from their restart points.
					return ((Idx != -1) && !((playElapsed + playRestartTime) < (LogElapsed + logReStartTime)));
				}
				else
				{
					// Going backward, both times count down from the restart points, so the
					// comparison is mirrored.
					return ((Idx != -1) && !((playRestartTime - playElapsed) > (logReStartTime - LogElapsed)));
				}
			}
		}

		/// <summary>
		/// 単位株数のプロパティ
		/// </summary>
		public int UnitStock
		{
			get
			{
				return unitStock;
			}
		}

		/// <summary>
		/// 再生開始時刻設定のプロパティ
		/// </summary>
		public int PlayStartTime
		{
			set
			{
				playStartTime = value;
			}
		}

		/// <summary>
		/// 再生終了時刻設定のプロパティ
		/// </summary>
		public int PlayEndTime
		{
			set
			{
				playEndTime = value;
			}
		}
		#endregion

		#region 再生中ログの管理
		
		/// <summary>
		/// ログ再生管理ロジックの全クリア
		/// </summary>
		public void clear()
		{
			lstLog.Clear();
			topic = "";
			name = "";
			idx = 0;
			count = 0;
			logOfsTick = 0;
			playElapsed = 0;
			playRestartTime = playStartTime;
			logReStartTime = logStartTime;
		}

		/// <summary>
		/// 現在の再生状態を維持したまま再生方向を前にする
		/// </summary>
		public void Forward()
		{
			if (!dirFwd) DirChange();
		}
	
		/// <summary>
		/// 現在の再生状態を維持したまま再生方向を後にする
		/// </summary>
		public void Back()
		{
			if (dirFwd) DirChange();
		}

		/// <summary>
		/// ログ再生を最初から再生する
		/// </summary>
		public void FromStart()
		{
			idx = 0;
			playElapsed = 0;
			logOfsTick = lstLog[idx].Tick;
			playRestartTime = playStartTime;
			logReStartTime = logStartTime;
		}

		/// <summary>
		/// 最後から再生する
		/// </summary>
		public void FromEnd()
		{
			idx = count - 1;
			playElapsed = 0;
			playRestartTime = playEndTime;
			logOfsTick = lstLog[idx].Tick;
			logReStartTime = logEndTime;
		}

		/// <summary>
		/// 現在のログの添え字を設定する
		/// </summary>
		/// <param name="trgIdx">現在のログの添え字</param>
		private void SetIdx(int trgIdx)
		{
			if (trgIdx < 0)
			{
				idx = 0;
			}
			else if (trgIdx >= count)
			{
				idx = count - 1;
			}
			else
			{
				idx = trgIdx;
			}
			playElapsed = 0;
			logOfsTick = lstLog[idx].Tick;
			// Moves the log restart time to the chosen entry's time of day, so PutOk compares it
			// from there.
			logReStartTime = logStartTime + (logOfsTick - lstLog[0].Tick);
		}

		/// <summary>
		/// 再生方向を変える
		/// </summary>
		public void DirChange()
		{
			if (dirFwd)
			{
				dirFwd = false;
				// idx -1 means the end was passed; reversing restarts from the far end so that
				// playback can resume.
				if (idx == -1) idx = lstLog.Count - 1;
			}
			else
			{
				dirFwd = true;
				if (idx == -1) idx = 0;
			}
			logOfsTick = lstLog[idx].Tick;
			playElapsed = 0;
			preTick = 0;
		}

		/// <summary>
		/// ログから運用画面にアップデートする
		/// </summary>
		/// <param name="trg">運用画面</param>
		public void Update(formBoard trg)
		{
			if (idx == -1)
			{
				trg.End();
				return;
			}
			ContentData cd = new ContentData(lstLog[idx].Service, lstLog[idx].Topic, lstLog[idx].Item, lstLog[idx].Data);
			trg.Update(cd);
			if(dirFwd)
			{
				idx++;
			}
			else
			{
				idx--;
			}
			if ((idx >= lstLog.Count)||(idx < 0))
			{
				// -1 marks the end of playback; the next Update calls End on the form.
				idx = -1;//ループを止める
			}
		}

		/// <summary>
		/// 現在の時刻を得る
		/// </summary>
		/// <returns>現在の更新時刻（無いときは"--:--"）</returns>
		public string GetTime()
		{
			// This walks back from idx to the latest "更新時刻" entry; when idx is -1 the loop does
			// not run.
			for (int ix = idx; ix >= 0;ix--)
			{
				if (lstLog[ix].Item.Equals("更新時刻"))
				{
					if (!lstLog[ix].Data.Equals(":"))
					{
						return lstLog[ix].Data;
					}
					else
					{
						return "--:--";
					}
				}
			}
			return "--:--";
		}

		/// <summary>
		/// ログ本体を時刻で検索する
		/// </summary>
		/// <param name="trgTime">検索する時刻</param>
		/// <returns>見つかった(=>true）</returns>
		public bool SearchTime(string trgTime)
		{
			DateTime cur;
			try
			{
				cur = DateTime.Parse(trgTime);
			}
			catch
			{
				return false;
			}
			preTick = 0;
			playRestartTime = ((cur.Hour * 60) + cur.Minute) * 60 * 1000;//mS
			DateTime ldt;
			TimeSpan dt;
			foreach (LogData ld in lstLog)
			{
				if (ld.Item.Equals("更新時刻"))
				{
					try
					{
						ldt = DateTime.Parse(ld.Data);
					}
					catch
					{ 
						continue;
					}
					dt = ldt.Subtract(cur);
					// Picks the first update time at or after the requested time; if every entry
					// is earlier, this takes the last entry and returns false.
					if (dt.TotalMinutes >= 0)
					{
						SetIdx(lstLog.IndexOf(ld));
						return true;
					}
				}
			}
			SetIdx(count - 1);
			return false;
		}
		

		/// <summary>
		/// 分析モードに呼ばせる時系列データ構築メソッド
		/// </summary>
		/// <param name="unit">スピード単位に"回"を指定するとスピードの基準点は可変点数 それ以外は可変時間</param>
		/// <param name="value">unitが"回"なら点数、それ以外なら時間（秒）</param>
		/// <returns>構築した時系列データのリスト</returns>
		public List<tandsData> AnaTandS(string unit, int value)
		{
			tands ts = new tands(unit, value);
			foreach (LogData log in lstLog)
			{
				ts.Check(log);//ログからデータを作る
			}
			return ts.TrgList;//作ったリストを戻す
		}
		#endregion



	}
}
