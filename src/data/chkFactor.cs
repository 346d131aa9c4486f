using System;
using System.Windows.Forms;

namespace talveno.data
{
	/// <summary>
	/// 式表示データの判定式データのクラス
	/// </summary>
	public class chkFactor
	{
		#region 判定式表示例
		/*
		 * 						出来高 ＞ 100
		 *
		 *	[（空白） ｜ AND/OR ]	[　左辺値　] [　比較記号　] 	[　右辺値　] [ （空白 ｜ ×、÷、＋、－） ] [ 比較値]
		 */
		#endregion

		#region フィールド

		#region 判定式データ（Interpret()で投入される）

		/// <summary>
		/// 結合指示	Logic		空白　｜	AND	｜　OR
		/// </summary>
		private string logic;

		/// <summary>
		/// 左辺値		Etem		チェック対象のデータプロパティ名
		/// </summary>
		private string left;

		/// <summary>
		/// 比較記号		Sign		>, ≧, <, ≦のいずれか
		/// </summary>
		private string sign;

		/// <summary>
		/// 右辺値		Rtem		空白　／	チェック値のデータプロパティ名
		/// </summary>
		private string right;

		/// <summary>
		/// 右辺値変換記号	Ope		空白　／		×、÷、＋、−
		/// </summary>
		private string ope;

		/// <summary>
		/// rightとopeが無いとき使う比較値
		/// </summary>
		private double val;
		#endregion
		
		#region コンボボックス、テキストボックスのオブジェクト
		/// <summary>
		/// 結合指示オブジェクト　Logic		空白　｜	AND	｜　OR
		/// </summary>
		private ComboBox cbxLogic;

		/// <summary>
		/// 左辺値オブジェクト		Etem		チェック対象のデータプロパティ名
		/// </summary>
		private ComboBox cbxLeft;

		/// <summary>
		/// 比較目的オブジェクト		Sign		>, ≧, <, ≦のいずれか
		/// </summary>
		private ComboBox cbxSign;

		/// <summary>
		/// 右辺値オブジェクト		Rtem		空白　／	チェック値のデータプロパティ名
		/// </summary>
		private ComboBox cbxRight;

		/// <summary>
		/// 　右辺値変換記号	Ope		空白　／		×、÷、＋、−
		/// </summary>
		private ComboBox cbxOpe;

		/// <summary>
		///　rightとopeが無いとき使う比較値
		/// </summary>
		private TextBox tbxVal;
		#endregion

		#region 表示専用
		/// <summary>
		/// タイトル未使用（単なるコメント）
		/// </summary>
		private string title;

		#endregion

		#endregion
		
		#region コンストラクタ

		/// <summary>
		/// 式表示データの判定式データのクラスのコンストラクタ
		/// </summary>
		/// <param name="trgTitle">タイトル</param>
		/// <param name="trgLogic">結合指示オブジェクト</param>
		/// <param name="trgLeft">左辺値オブジェクト</param>
		/// <param name="trgSign">比較目的オブジェクト</param>
		/// <param name="trgRight">右辺値オブジェクト</param>
		/// <param name="trgOpe">右辺値変換コンボオブジェクト</param>
		/// <param name="trgVal">比較値テキストボックスオブジェクト</param>
		public chkFactor(string trgTitle,
						 ComboBox trgLogic,
						 ComboBox trgLeft,
						 ComboBox trgSign,
						 ComboBox trgRight,
						 ComboBox trgOpe,
						 TextBox trgVal)
		{
			this.title = trgTitle;
			this.cbxLogic = trgLogic;
			this.cbxLeft = trgLeft;
			this.cbxSign = trgSign;
			this.cbxRight = trgRight;
			this.cbxOpe = trgOpe;
			this.tbxVal = trgVal;
			init();
		}	
		#endregion

		#region 判定式表示クリア
		/// <summary>
		/// 判定式表示クリア
		/// </summary>
		private void clear()
		{
			logic = "";
			left = "";
			sign = "";
			right = "";
			ope = "";
			val = 0;
		}
		#endregion

		#region プロパティ

		#region 判定式表示プロパティ

		/// <summary>
		/// title表示プロパティ
		/// </summary>
		public string Title
		{
			get
			{
				return title;
			}
		}

		/// <summary>
		/// 結合指示 Logic表示プロパティ
		/// </summary>
		public string Logic
		{
			get
			{
				return logic;
			}
		}

		/// <summary>
		/// 左辺値 (E)tem表示プロパティ
		/// </summary>
		public string Left
		{
			get
			{
				return left;
			}
		}

		/// <summary>
		/// 比較記号 Sign表示プロパティ
		/// </summary>
		public string Sign
		{
			get
			{
				return sign;
			}
		}

		/// <summary>
		/// 右辺値　(R)tem表示プロパティ
		/// </summary>
		public string Right
		{
			get
			{
				return right;
			}
		}

		/// <summary>
		/// 右辺値変換記号 Ope　表示プロパティ
		/// </summary>
		public string Ope
		{
			get
			{
				return ope;
			}
		}

		/// <summary>
		/// right, opeがないとき使う比較値VAL表示プロパティ
		/// </summary>
		public double Val
		{
			get
			{
				return val;
			}
		}
		#endregion

		#endregion

		#region 初期化
		/// <summary>
		///　外部に見えるオブジェクトの初期化
		/// </summary>
		private void init()
		{
			if (cbxLogic != null)
			{
				// The first factor may have no logic combo; its Logic is then "" and it sets eval
				// directly.
				cbxLogic.SelectedIndex = 0;
			}
			cbxLeft.SelectedIndex = 0;
			cbxSign.SelectedIndex = 0;
			cbxRight.SelectedIndex = 0;
			cbxOpe.SelectedIndex =0;
			// The empty text means "no numeric value" when Interpret runs.
			tbxVal.Text = "";
		}
		#endregion

		#region データチェックと判定式インタプリタ

		/// <summary>
		/// 式表示設定オブジェクトの整合チェックとInterpret()で判定式を投入
		/// </summary>
		/// <returns>すべてのチェックを通過できたとき(=>true）</returns>
		public bool Interpret()
		{
			// Earlier results are cleared first, so any rejection below leaves every field empty.
			clear();//判定式を削除
			//結合指示記号オブジェクト
			if (cbxLogic == null)
			{
				logic = "";//結合指示記号オブジェクトが空なら空をセット
			}
			else
			{
				// Index 0 is the empty choice, so a factor with a logic combo must choose AND or
				// OR.
				if (cbxLogic.SelectedIndex == 0)
				{
					clear();
					return false;
				}
				logic = cbxLogic.SelectedItem.ToString();
			}
			//左辺値オブジェクト
			if (cbxLeft.SelectedIndex == 0)
			{
				clear();
				return false;
			}
			left = cbxLeft.SelectedItem.ToString();
			
			//比較記号オブジェクト
			if (cbxSign.SelectedIndex == 0)
			{
				clear();
				return false;
			}
			sign = cbxSign.SelectedItem.ToString();

			//右辺値オブジェクト（あれば）
			if (cbxRight.SelectedIndex != 0)
			{
				right = cbxRight.SelectedItem.ToString();
			}

			//右辺値変換記号オブジェクト（あれば）
			if (cbxOpe.SelectedIndex != 0)
			{
				ope = cbxOpe.SelectedItem.ToString();
			}
			//比較値テキストボックスオブジェクト（あれば）
			if (double.TryParse(tbxVal.Text, out val))
			{
				// A numeric value is valid either alone or together with both a right property and
				// an operator.
				if(!((right.Equals("")&&ope.Equals(""))||
					(!right.Equals("")&&!ope.Equals(""))))
				{
					clear();
					return false;
				}
			}
			else
			{
				if (!tbxVal.Text.Equals(""))
				{
					clear();
					return false;
				}
				// With no numeric value, the text must be empty and there must be a right property
				// with no operator.
				if (right.Equals("")||!ope.Equals(""))
				{
					clear();
					return false;
				}
			}
			return true;
		}
		#endregion
	}
}
