/*
 * Groups log items into time-series rows built from the latest current price, volume and detailed
 * time. A row is written when all three have arrived, when one of them arrives a second time, or
 * 70 seconds after the row started. store parses the gathered strings into a tandsData row and
 * skips rows with no time or an unchanged volume. It adds the volume change, speeds and a running
 * VWAP, appends the row and raises RowData. Items must arrive in log order, because each row is
 * measured against the rows already stored.
 */
using System;
using System.Collections.Generic;
using DdeCnt;

namespace talveno.data
{
	/// <summary>
	/// ログから時系列データを作るための分析クラス
	/// </summary>
	public class tands
	{
		#region 定数
		/// <summary>
		/// 現在値系列を抜けるまでの時限（ミリ秒） これ以上経っていたら条件値クリア
		/// </summary>
		private const int LIMIT_TICK = 70 * 1000;
		#endregion

		#region フィールド
		/// <summary>
		/// 現在値系列の開始時刻（ミリ秒）0はまだ開始されていない
		/// </summary>
		private int startTick;

		/// <summary>
		/// スピードする時間ユニット（"分 or "回"）
		/// </summary>
		private string unit;

		/// <summary>
		/// スピードする時間ユニットの値
		/// </summary>
		private int unitVal;

		/// <summary>
		/// 現在値系列のデータを構成する作業用バインダ
		/// </summary>
		private tandsData trgData;
		#endregion

		#region デリゲート
		/// <summary>
		/// サーパンからの呼び出し用デリゲートの型
		/// </summary>
		/// <param name="sender">呼び出し元クラス</param>
		/// <param name="trgData">時系列データ</param>
		public delegate void RowDataDlg(object sender, tandsData trgData);
		#endregion

		#region イベント
		/// <summary>
		/// サーパンからの呼び出しのイベントハンドラ
		/// </summary>
		public event RowDataDlg RowData;
		#endregion

		#region チェックデータと時系列データのリスト
		/// <summary>
		/// 時系列データの判定条件の監視ノードのチェックデータのバインダ
		/// </summary>
		private chkData pri = new chkData();

		/// <summary>
		/// 時系列データの判定条件の監視ノードのチェックデータのバインダ
		/// </summary>
		private chkData vol = new chkData();
		
		/// <summary>
		/// 時系列データの判定条件の監視ノードのチェックデータのバインダ
		/// </summary>
		private chkData time = new chkData(":");

		/// <summary>
		/// 時系列データの判定条件の監視ノードのチェックデータのディクショナリ
		/// </summary>
		private Dictionary<string, chkData> dicChk = new Dictionary<string,chkData>();

		/// <summary>
		/// 時系列データのリスト
		/// </summary>
		private List<tandsData> lstData = new List<tandsData>();
		#endregion
		
		#region コンストラクタ / 解放
		/// <summary>
		/// ログ分析クラスのコンストラクタ
		/// サーパンで使うときはスピード単位と時間にそれぞれnull, 0を渡す
		/// </summary>
		/// <param name="trgUnit">スピードする時間の単位</param>
		/// <param name="trgVal">スピードする時間の値</param>
		public tands(string trgUnit, int trgVal)
		{
			// Only items with these three names are tracked. time starts with ":", which store
			// treats as no time received.
			dicChk.Add("現在値", pri);
			dicChk.Add("出来高", vol);
			dicChk.Add("現在値詳細時刻", time);
			this.unit = trgUnit;
			this.unitVal = trgVal;
			pri.flg = false;
			vol.flg = false;
			time.flg = false;
		}
		#endregion

		#region 逐次データが到来したときにつかうチェック
		/// <summary>
		/// ログ分析クラスのチェッカ（ログのすべてについてコールバックされるものではないので
		/// 速い処理の組み方をしている
		/// </summary>
		/// <param name="trg">ログデータ</param>
		public void Check(LogData trg)
		{
			// The pending row is written with its start tick. The item that just arrived is
			// dropped and does not begin the next row.
			if (timeOver(trg.Tick))//70秒間現在値がこなかったら旧データを捨てる
			{
				store(startTick);
				return;
			}
			if (dicChk.ContainsKey(trg.Item))//1つの銘柄の処理中はここを通る
			{
				if (!(pri.flg | vol.flg | time.flg))//どれも設定されていなければ最初の値が来た時刻を取る
				{
					startTick = trg.Tick;
				}
				// A second arrival of an already-set item closes the series at this item's tick
				// before its new value is taken, and starts the next series at that tick.
				if (dicChk[trg.Item].flg)//一度設定された項目が来たら確定しているのでデータ書き出し
				{
					store(trg.Tick);
					startTick = trg.Tick;
				}
				dicChk[trg.Item].set(trg.Data);//現在のデータを更新
			}
			else
			{
				return;//該当する項目が来ない限りは処理なし
			}
			// store clears all flags, so the next tracked item starts a new row.
			if (pri.flg & vol.flg & time.flg)//全部が来たら時系列データを書き出して相場状勢監視に戻る
			{
				store(trg.Tick);
			}
		}
		#endregion

		#region 分析結果データのリスト取得（サーパンから呼び出して全リストを取るとき）
		/// <summary>
		/// 時系列データのリストのプロパティ
		/// </summary>
		public List<tandsData> TrgList
		{
			get
			{
				// This is the stored list itself, not a copy, so later Check calls keep adding to
				// it.
				return lstData;
			}
		}
		#endregion

		#region Checkメソッドから呼ばれるユーティリティメソッド

		/// <summary>
		/// 70秒間現在値がこなかったら旧データを捨てるためここにくる前処理
		/// </summary>
		/// <param name="trgTick">ログデータのTickタイム</param>
		/// <returns>タイムオーバー(=>true)</returns>
		private bool timeOver(int trgTick)
		{
			// A start tick of 0 means no row is pending. If a row started at 10000, a tick of
			// 80000 is exactly 70000 later and counts as over.
			if ((startTick != 0) &&
				((trgTick - startTick) >= LIMIT_TICK))
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 整数型のパーサ
		/// </summary>
		/// <param name="trg">パースする文字列</param>
		/// <returns>変換された整数値（エラー時は0）</returns>
		private int iParse(string trg)
		{
			// A parse failure gives 0, so an unreadable volume is stored as 0.
			try
			{
				return int.Parse(trg);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// 浮動小数点型のパーサ
		/// </summary>
		/// <param name="trg">パースする文字列</param>
		/// <returns>変換された浮動小数点数値（エラー時は0）</returns>
		private double dParse(string trg)
		{
			try
			{
				return double.Parse(trg);
			}
			catch
			{
				return 0;
			}
		}

		/// <summary>
		/// 時系列データをリストに書き込む
		/// </summary>
		/// <param name="tick">開始Tick</param>
		private void store(int tick)
		{
			startTick = 0;
			// The flags are cleared whether or not a row is written. clear resets only the flags,
			// so the values from earlier rows stay in dat until they are replaced.
			if (!((time.dat.Equals(":")) || isSame()))
			{
				// trgData is a struct field reused for every row. Add stores a copy of it, and any
				// field not assigned here keeps its value from the previous row.
				trgData.pri = dParse(pri.dat);
				trgData.vol = iParse(vol.dat);
				if (lstData.Count > 0)
				{
					trgData.dvol = trgData.vol - lstData[lstData.Count - 1].vol;
				}
				else
				{
					trgData.dvol = trgData.vol;
				}

				trgData.time = time.dat;
				trgData.tick = tick;

				// Both calculations read lstData before the new row is added, so its last element
				// is still the previous row.
				speedCalcTick();//1銘柄当たりの履歴が数百件になってもパフォーマンス落ちないのでこっちを使う

				vwapCalc();

				lstData.Add(trgData);//最後に履歴リストに積む

				if (RowData != null)//呼び出し側(サーパン)に通知する
				{
					RowData(this, trgData);
				}
			}
			foreach (chkData flg in dicChk.Values)
			{
				flg.clear();
			}		
		}

		#region 毎秒あたりの履歴件数算出（あまり件数が多くなるとパフォーマンス落ちるのでこっち使っていない）
		/// <summary>
		/// 時系列データまたは出来高の変化量を秒速化して変化量を算出して設定（分を固定時間とする場合）
		/// </summary>
		private void speedCalcMin()
		{				
			if (lstData.Count-1 < unitVal)
			{
				trgData.vvel = 0;
				trgData.vvelFlg = false;
				trgData.pvel = 0;
				trgData.pvelFlg = false;
				return;
			}
			int cnt = lstData.Count - unitVal;
			DateTime cur;
			DateTime old;
			bool ok = DateTime.TryParse(trgData.time, out cur);
			ok &= DateTime.TryParse(lstData[cnt].time, out old);
			if (!ok)
			{
				trgData.vvel = 0;
				trgData.vvelFlg = false;
				trgData.pvel = 0;
				trgData.pvelFlg = false;
				return;
			}
			TimeSpan dt = cur.Subtract(old);
			if (dt.Minutes.Equals(0))
			{
				trgData.vvel = 0;
				trgData.vvelFlg = false;
				trgData.pvel = 0;
				trgData.pvelFlg = false;
				return;
			}
			trgData.pvel = (trgData.pri - lstData[cnt].pri) / Convert.ToDouble(dt.Minutes);
			trgData.pvelFlg = true;
			trgData.vvel = (trgData.vol - lstData[cnt].vol) / Convert.ToDouble(dt.Minutes);
			trgData.vvelFlg = true;
		}
		#endregion

		#region 毎秒あたりの履歴件数算出（現在はこっちを使う）
		/// <summary>
		/// 時系列データまたは出来高の変化量を秒速化して変化量を算出して設定（前の時刻の取り方を可変点数または可変時間とする場合）
		/// </summary>
		private void speedCalcTick()
		{
			int preCnt = prevCount();
			if (preCnt == -1)
			{
				speedDisable();
				return;
			}
			// pvel is rows per second since the reference row, and vvel is volume per second. For
			// example, with unit 回 and 5, ten stored rows give reference index 5 and dn 5. If that
			// row is 2500 ms older and volume rose by 1000, pvel is 2.0 and vvel is 400.
			int dt = trgData.tick - lstData[preCnt].tick;
			int dn = lstData.Count - preCnt; 
			if (dt == 0)
			{
				speedDisable();
				return;
			}
			double dsec = dt / 1000.0;
			trgData.pvel = dn / dsec;
			trgData.pvelFlg = true;
			trgData.vvel = (trgData.vol - lstData[preCnt].vol) / dsec;
			trgData.vvelFlg = true;
		}

		/// <summary>
		/// 前の時刻の取り方を可変点数または可変時間とする場合の参照点を求める
		/// </summary>
		/// <returns>参照を取る点数での添え字または時間で遡るときの添え字</returns>
		private int prevCount()
		{
			const int MSEC_IN_SEC = 1000;
			// In count mode, the reference is the row unitVal places back, so at least unitVal
			// rows must already be stored.
			if ("回".Equals(unit))
			{
				if (lstData.Count < unitVal)
				{
					return -1;
				}
				return lstData.Count - unitVal;
			}
			if (lstData.Count == 0)
			{
				return -1;
			}
			// Otherwise unitVal is in seconds, and the scan goes back from the newest row to the
			// first row at least that old. With 10 seconds and a new tick of 50000, a row at 45000
			// is skipped and a row at 38000 is chosen.
			int tt = unitVal * MSEC_IN_SEC;
			int ix = 0;
			bool ok = false;
			for (ix = lstData.Count - 1; ix >= 0; ix--)
			{
				if ((trgData.tick - lstData[ix].tick) >= tt)
				{
					ok = true;
					break;
				}
			}
			return (ok == true)?(ix):(-1);//履歴先頭まで遡っても時間が足りない時は-1 OKならその履歴項目の添え字
		}

		/// <summary>
		/// speedCalcTick()で履歴先頭まで遡って基準点検索しても時間が足りない時はそこまでの変化量は計算しない
		/// </summary>
		private void speedDisable()
		{
			trgData.vvel = 0;
			trgData.vvelFlg = false;
			trgData.pvel = 0;
			trgData.pvelFlg = false;
		}
		#endregion

		#region VWAP算出
		/// <summary>
		/// 時系列データのVWAPを算出して設定
		/// </summary>
		private void vwapCalc()
		{
			if (lstData.Count < 1)
			{
				trgData.vwap = trgData.pri;
				trgData.vwapFlg = true;
				return;
			}
			int curidx = lstData.Count - 1;//新しいものが添え字の大きい位置にある
			// The new price is weighted by the volume added since the previous row. A previous
			// VWAP of 100 at volume 1000, with a new price of 110 at volume 1500, gives (100000 +
			// 55000) / 1500 ≈ 103.33.
			if (lstData[curidx].vwapFlg)
			{
				trgData.vwap = (lstData[curidx].vwap * lstData[curidx].vol +
								trgData.pri * (trgData.vol - lstData[curidx].vol)) / trgData.vol;
				trgData.vwapFlg = true;
			}
		}
		#endregion

		/// <summary>
		/// 同じログかどうかの判定
		/// </summary>
		/// <returns>同じログ(=>true）</returns>
		private bool isSame()
		{
			// A row counts as a repeat when its parsed volume equals the last stored volume. With
			// no rows stored, nothing is a repeat.
			if (lstData.Count < 1)
			{
				return false;
			}
			int lastVol = lstData[lstData.Count - 1].vol;
			return lastVol.Equals(iParse(vol.dat));
		}

		#endregion 

	}
}
