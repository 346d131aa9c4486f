using System.Windows.Forms;

namespace talveno.data
{
	/// <summary>
	/// DataGridViewに表示して使う項目定義データのクラス
	/// </summary>
	public class dgvColDef
	{
		#region フィールド

		/// <summary>
		/// 列ヘッダ名
		/// </summary>
		private string headerText;

		/// <summary>
		/// フィールド名　（プロパティのnameと区別するため小文字始まり）
		/// </summary>
		private string name;

		/// <summary>
		/// 列値の編集可能フラグ
		/// </summary>
		private bool readOnly;

		/// <summary>
		/// 列サイズの編集可能フラグ
		/// </summary>
		private DataGridViewTriState resizable;

		/// <summary>
		/// 列値のソート可フラグ
		/// </summary>
		private DataGridViewColumnSortMode sortMode;

		/// <summary>
		/// 列値のアライメント
		/// </summary>
		private DataGridViewContentAlignment alignment;

		/// <summary>
		/// 列幅（ピクセル単位）
		/// </summary>
		private int width;

		#endregion

		#region コンストラクタ

		/// <summary>
		/// 運用画面用DataGridViewの列定義項目のデータ格納クラスのコンストラクタ
		/// </summary>
		/// <param name="trgHead">列ヘッダ名</param>
		/// <param name="trgName">フィールド名</param>
		/// <param name="trgRonly">列値の編集可能フラグ</param>
		/// <param name="trgResize">列サイズの編集可能フラグ</param>
		/// <param name="trgSort">列値のソート可フラグ</param>
		/// <param name="trgAlign">列値のアライメント</param>
		/// <param name="trgWidth">列幅（ピクセル単位）</param>
		public dgvColDef(string trgHead, string trgName, bool trgRonly, bool trgResize, bool trgSort,
							char trgAlign, int trgWidth)
		{
			headerText = trgHead;
			name = trgName;
			readOnly = trgRonly;
			// The bool is mapped to True/False only; NotSet is never produced.
			if (trgResize)
			{
				resizable = DataGridViewTriState.True;
			}
			else
			{
				resizable = DataGridViewTriState.False;
			}
			// With sorting off, NotSortable also hides the header's sort glyph.
			if (trgSort)
			{
				sortMode = DataGridViewColumnSortMode.Automatic;
			}
			else
			{
				sortMode = DataGridViewColumnSortMode.NotSortable;
			}
			// Any character other than 'L', 'C' or 'R' is centred, the same as 'C'.
			switch (trgAlign)
			{
				case 'L':
					alignment = DataGridViewContentAlignment.MiddleLeft;
					break;
				case 'C':
					alignment = DataGridViewContentAlignment.MiddleCenter;
					break;
				case 'R':
					alignment = DataGridViewContentAlignment.MiddleRight;
					break;
				default:
					alignment = DataGridViewContentAlignment.MiddleCenter;
					break;
			}
			// The width is stored as given, with no check for zero or negative values.
			width = trgWidth;
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 列ヘッダ名
		/// </summary>
		public string HeaderText
		{
			get
			{
				return headerText;
			}
		}

		/// <summary>
		/// フィールド名
		/// </summary>
		public string Name
		{
			get
			{
				return name;
			}
		}

		/// <summary>
		/// 列値の編集可能フラグ
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				return readOnly;
			}
		}

		/// <summary>
		/// 列サイズの編集可能フラグ
		/// </summary>
		public DataGridViewTriState Resizable
		{
		get
			{
				return resizable;
			}
		}

		/// <summary>
		/// 列値のソート可フラグ
		/// </summary>
		public DataGridViewColumnSortMode SortMode
		{
			get
			{
				return sortMode;
			}
		}

		/// <summary>
		/// 列値のアライメント
		/// </summary>
		public DataGridViewContentAlignment Alignment
		{
			get
			{
				return alignment;
			}
		}

		/// <summary>
		/// 列幅（ピクセル単位）
		/// </summary>
		public int Width
		{
			get
			{
				return width;
			}
		}
		#endregion
	}
}
