/*
 * Checks a set of comparison rules against a fixed table of named numbers and raises Hit once
 * enough checks come out true. Each chkFactor is held with an enabled flag that stays false until
 * MonitorStart re-reads it through Interpret. SetValue stores a number under a known key and, only
 * while monitoring is on, runs judge over the enabled rules that mention that key. judge counts
 * true results and reports a hit when the count reaches the target.
 */
using System;
using System.Collections.Generic;

namespace talveno.data
{
	/// <summary>
	/// 式表示データの判定クラス
	/// </summary>
	public class chkExpress
	{
		#region 判定式の設定
		/// <summary>
		/// サーパンの式表示データを監視する判定式のデータのディクショナリ
		/// </summary>
		private Dictionary<chkFactor, bool> dicFactor = new Dictionary<chkFactor, bool>();
		#endregion
		#region プロパティの監視データストア
		/// <summary>
		/// サーパンの式表示データを監視するプロパティのデータのディクショナリ
		/// </summary>
		private Dictionary<string, double> dicValue = new Dictionary<string, double>();
		#endregion
		#region フィールド
		/// <summary>
		/// サーパンが判定結果表示をOnにした
		/// </summary>
		private bool isRunning = false;
		
		/// <summary>
		/// 判定式のすべてを取ったカウント値
		/// </summary>
		private int trgHitCount = 1;

		/// <summary>
		/// trgHitCountのうちHitしたカウント数
		/// </summary>
		private int curHitCount = 0;
		#endregion
		#region チェック判定のデリゲート / イベント
		/// <summary>
		/// サーパンに判定結果を渡すデリゲートの型
		/// </summary>
		/// <param name="sender">呼び出し元クラス</param>
		public delegate void AlertDlg(object sender);

		/// <summary>
		/// 判定結果が真のサーパンのイベントハンドラ
		/// </summary>
		public event AlertDlg Hit;
		#endregion

		#region コンストラクタ
		/// <summary>
		/// 式表示データ監視クラスのコンストラクタ
		/// </summary>
		/// <param name="lstTrg">判定式のリスト</param>
		public chkExpress(List<chkFactor> lstTrg)
		{
			foreach (chkFactor cf in lstTrg)
			{
				dicFactor[cf] = false;
			}
			initDicVal();
		}

		/// <summary>
		///プロパティの監視データストアの初期化
		/// </summary>
		private void initDicVal()
		{
			// These are the only keys that SetValue accepts and evalFactor can resolve. Each key
			// starts at 0 until a value is set for it.
			dicValue["a"] = 0;
			dicValue["b"] = 0;
			dicValue["c"] = 0;
			dicValue["d"] = 0;
			dicValue["e"] = 0;
			dicValue["f"] = 0;
			dicValue["g"] = 0;
			dicValue["h"] = 0;
			dicValue["i"] = 0;
			dicValue["j"] = 0;
			dicValue["k"] = 0;
			dicValue["m"] = 0;
			dicValue["o"] = 0;
			dicValue["p"] = 0;
			dicValue["q"] = 0;
			dicValue["r"] = 0;
		}
		#endregion
		#region 判定処理
		/// <summary>
		/// プロパティの値の更新
		/// </summary>
		/// <param name="key">プロパティ名の1文字目</param>
		/// <param name="value">値</param>
		/// <returns>設定成功(=>true）</returns>
		public bool SetValue(string key, string value)
		{
			// An unknown key, or a value that double.TryParse rejects, returns false and leaves
			// the stored value as it was.
			if(!dicValue.ContainsKey(key))
			{
				return false;
			}
			double cur;
			if (!double.TryParse(value, out cur))
			{
				return false;
			}
			dicValue[key] = cur;
			// Values are stored even while monitoring is off, so a later MonitorStart judges
			// against the latest values.
			if (isRunning)
			{
				if (judge(key))
				{
					if (Hit != null)
					{
						Hit(this);//判定結果が真ならサーパンに通知
					}
				}
			}
			return true;
		}

		/// <summary>
		/// 判定結果が真を返すカウント値の更新
		/// </summary>
		/// <param name="count">カウント値</param>
		public void SetHitCount(string count)
		{
			int c;
			// A count that is not an integer leaves both the target and the running count
			// unchanged. A valid count also restarts the running count at 0.
			if (!int.TryParse(count, out c))
			{
				return;
			}
			trgHitCount = c;
			curHitCount = 0;
		}

		/// <summary>
		/// 判定
		/// </summary>
		/// <param name="key">プロパティ名の1文字目</param>
		/// <returns>判定結果が真</returns>
		private bool judge(string key)
		{
			bool eval = false;
			// The result starts as false. A blank Logic replaces the result, and AND or OR fold
			// into it. An unknown Logic ends the call as false without changing the counter.
			foreach (chkFactor fac in dicFactor.Keys)
			{
				if (dicFactor[fac])//その式有効
				{
					if ((fac.Left.Equals(key)) ||
						(fac.Right.Equals(key)))//参照プロパティの該当
					{
						switch (fac.Logic)
						{
							case "AND":
								eval &= evalFactor(fac);
								continue;
							case "OR":
								eval |= evalFactor(fac);
								continue;
							case "":
								eval = evalFactor(fac);
								continue;
							default:
								return false;//必ずいずれかに分岐するはず
						}
					}
				}
			}
			// With a target of 3, the third true result returns true and resets the counter. A
			// target of 0 or less makes every call return true, even when eval is false.
			if (eval)
			{
				curHitCount++;
			}
			if (curHitCount >= trgHitCount)//HIT
			{
				curHitCount = 0;
				return true;
			}
			return false;
		}

		/// <summary>
		/// 1つの判定式の判定
		/// </summary>
		/// <param name="trg">判定式</param>
		/// <returns>判定結果</returns>
		private bool evalFactor(chkFactor trg)
		{
			// With Sign ＞, Right b, Ope × and Val 2, this is true when a > b × 2. An empty Right
			// compares with Val alone. Any other unknown Right, Ope or Sign gives false.
			if (dicValue.ContainsKey(trg.Left))
			{
				double r = 0;
				if (dicValue.ContainsKey(trg.Right))
				{
					switch (trg.Ope)
					{
						case "×":
							r = dicValue[trg.Right] * trg.Val;
							break;
						case "÷":
							r = dicValue[trg.Right] / trg.Val;
							break;
						case "＋":
							r = dicValue[trg.Right] + trg.Val;
							break;
						case "－":
							r = dicValue[trg.Right] - trg.Val;
							break;
						case "":
							r = dicValue[trg.Right];
							break;
						default:
							return false;//必ずいずれかに分岐するはず

					}
				}
				else
				{
					if (trg.Right.Equals(""))
					{
						r = trg.Val;
					}
					else
					{
						return false;
					}
				}
				switch (trg.Sign)
				{
					case "＞":
						if (dicValue[trg.Left] > r)
						{
							return true;
						}
						break;
					case "≧":
						if (dicValue[trg.Left] >= r)
						{
							return true;
						}
						break;
					case "＜":
						if (dicValue[trg.Left] < r)
						{
							return true;
						}
						break;
					case "≦":
						if (dicValue[trg.Left] <= r)
						{
							return true;
						}
						break;
					default:
						return false; //必ずいずれかに分岐するはず
				}
			}
			return false;
		}
		#endregion
		#region サーパンからの動作設定
		/// <summary>
		///サーパンが判定結果表示をOffにした
		/// </summary>
		public void MonitorStop()
		{
			isRunning = false;
		}

		/// <summary>
		/// サーパンが判定結果表示をOnにした
		/// </summary>
		/// <param name="hitCount">判定式のすべてを取ったカウント値</param>
		public void MonitorStart(string hitCount)
		{
			SetHitCount(hitCount);
			// The loop runs over a copy, so writing the flags does not change the dictionary being
			// enumerated. A factor whose controls fail Interpret is left out of judging.
			Dictionary<chkFactor, bool> tmp = new Dictionary<chkFactor, bool>(dicFactor);
			foreach(chkFactor cf in tmp.Keys)
			{
				dicFactor[cf] = cf.Interpret();
			}
			isRunning = true;
		}
		#endregion
	}
}
