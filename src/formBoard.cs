/*
 * Shows one stock's board: price, volume, a time line and ten ask and bid levels, either replaying
 * a log through play or following the live server through comm, and choosing one mode clears the
 * other's field. Live items come from the DDE client's DataRecv, are stored in comm and then
 * written to the labels by Update, while trades built by comm go to an open time-and-sales window
 * through rowData. Labels are looked up by feed item name, and a change of the displayed code
 * closes both child windows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DdeCnt;
using talveno.data;

namespace talveno
{
	/// <summary>
	/// 板情報ウィンドウ（ログ再生または楽天RSS）
	/// </summary>
	public class formBoard : Form
	{
		private const int ROW_HEIGHT = 12;
		private const int BRD_TOP = 26;

		/// <summary>
		/// ログ再生（ログモードでないときはnull）
		/// </summary>
		public play play;

		/// <summary>
		/// 楽天RSSの受信データ（RSSモードでないときはnull）
		/// </summary>
		public comm comm;

		private DdeClient dde;
		/// <summary>
		/// Maps a feed item name to its label; labels made without an item name, such as captions
		/// and the time line, are not in it.
		/// </summary>
		private Dictionary<string, formHosoku.lblDef> dicBrdLabel = new Dictionary<string, formHosoku.lblDef>();
		private Label lblTime;
		private formTandS frmTandS;
		private formHosoku frmHosoku;

		public formBoard()
		{
			InitializeComponent();
		}

		public formBoard(List<LogData> log)
			: this()
		{
			setLogFile(log);
		}

		#region モード
		public void setLogFile(List<LogData> log)
		{
			comm = null;
			play = new play(log);
			// clearBoard compares the old title first, so a log of another code also closes open
			// child windows.
			clearBoard(play.Topic, play.Name);
		}

		public bool isLogMode()
		{
			return play != null;
		}

		public bool isRssMode()
		{
			return comm != null;
		}
		#endregion

		#region 楽天RSS
		/// <summary>
		/// RSSモードにして楽天RSSに接続する
		/// </summary>
		/// <returns>接続できた(=>true)</returns>
		public bool DdeInit()
		{
			play = null;
			// The client is made once per board and reused, so DataRecv is subscribed only once.
			if (dde == null)
			{
				dde = new DdeClient("RSS", this);
				dde.DataRecv += new DdeClient.DataRecvDlg(dataRecv);
			}
			return dde.Connect();
		}

		/// <summary>
		/// 銘柄の応答を確かめて、応答があればアドバイスを始める（同じ銘柄の間は受信データを残す）
		/// </summary>
		/// <param name="topic">銘柄コード</param>
		/// <returns>応答があった(=>true)</returns>
		public bool DdeConnectionCheck(string topic)
		{
			// The name item is the probe: a null answer leaves mode, title and labels as they
			// were.
			string name = dde.Request(topic, "銘柄名称");
			if (name == null)
				return false;
			// Compared before clearBoard rewrites the title: reconnecting the same code in live
			// mode keeps the stored items and trades, while a new code or a switch from log mode
			// starts an empty comm.
			bool same = isRssMode() && (Text == topic + " " + name);
			clearBoard(topic, name);
			if (!same)
			{
				comm = new comm();
				comm.RowData += new tands.RowDataDlg(rowData);
			}
			dde.StartAdvise(topic);
			return true;
		}

		public void ddeItemDelete()
		{
			dde.StopAdvise();
		}

		private bool dataRecv(object sender, ContentData trg)
		{
			// Storing comes before display so the trade analysis sees every item, shown or not.
			comm.Add(trg);
			Update(trg);
			return true;
		}

		private void rowData(object sender, tandsData trgData)
		{
			// Trades are pushed only while the time-and-sales window is open; the items stay in
			// comm either way.
			if ((frmTandS != null) && !frmTandS.IsDisposed)
				frmTandS.commTandS(sender, trgData);
		}
		#endregion

		#region 表示
		/// <summary>
		/// 表示を消す。銘柄が替わったときは開いている子画面も閉じる
		/// </summary>
		private void clearBoard(string topic, string name)
		{
			// The title is code and name joined by a space; only a different title closes the
			// child windows.
			if (Text != topic + " " + name)
				closeSub();
			Text = topic + " " + name;
			lblTime.Text = "";
			foreach (formHosoku.lblDef def in dicBrdLabel.Values)
				def.lbl.Text = "";
		}

		public void Update(ContentData trg)
		{
			if (dicBrdLabel.ContainsKey(trg.Item))
			{
				string text = trg.SData;
				// Price levels have any .00 removed and get thousands separators, so 1234.00 shows
				// as 1,234; text that still won't parse, such as 1234.50, shows as 0.
				if (trg.Item.Contains("気配値"))
				{
					int iBfVal;
					int.TryParse(text.Replace(".00", ""), out iBfVal);
					text = iBfVal.ToString("N0");
				}
				dicBrdLabel[trg.Item].lbl.Text = text;
			}
			// Every item, on the board or not, also goes to an open supplementary window.
			if ((frmHosoku != null) && !frmHosoku.IsDisposed)
				frmHosoku.Update(trg);
		}

		/// <summary>
		/// 再生位置の時刻を表示する（終端ではEndの表示を残す）
		/// </summary>
		public void tbrPosSet()
		{
			if ((play != null) && (play.Idx != -1))
				lblTime.Text = play.GetTime();
		}

		public void End()
		{
			lblTime.Text = "終了";
		}
		#endregion

		#region 子画面
		private void btnTandS_Click(object sender, EventArgs e)
		{
			// One window of each kind per board; clicking again while it is open does nothing.
			if ((frmTandS == null) || frmTandS.IsDisposed)
			{
				frmTandS = new formTandS(this);
				showSub(frmTandS, 0);
			}
		}

		private void btnHosoku_Click(object sender, EventArgs e)
		{
			if ((frmHosoku == null) || frmHosoku.IsDisposed)
			{
				frmHosoku = new formHosoku();
				showSub(frmHosoku, 280);
			}
		}

		private void showSub(Form sub, int x)
		{
			// Child windows open beside the board's right edge at its top, the supplementary one
			// 280 pixels further right than time-and-sales.
			sub.Location = PointToScreen(new Point(ClientSize.Width + x, 0));
			sub.Show();
		}

		private void closeSub()
		{
			if (frmTandS != null)
				frmTandS.Close();
			if (frmHosoku != null)
				frmHosoku.Close();
		}

		private void formBoard_FormClosed(object sender, FormClosedEventArgs e)
		{
			// dde is null for a board that never went live, so only live boards stop advising when
			// closed.
			if (dde != null)
				dde.StopAdvise();
			closeSub();
		}
		#endregion

		private Label addLabel(string item, int x, int y, int w, Color col)
		{
			Label lbl = new Label();
			lbl.SetBounds(x, y, w, ROW_HEIGHT);
			lbl.ForeColor = col;
			lbl.TextAlign = ContentAlignment.MiddleRight;
			Controls.Add(lbl);
			if (item != null)
				dicBrdLabel.Add(item, new formHosoku.lblDef(lbl, col, Color.Red));
			return lbl;
		}

		private void addButton(string text, int x, EventHandler click)
		{
			Button btn = new Button();
			btn.Text = text;
			btn.SetBounds(x, 12, 40, 14);
			btn.Click += click;
			Controls.Add(btn);
		}

		/// <summary>
		/// With ROW_HEIGHT 12 and BRD_TOP 26, ask level １ sits at 26 + 9 × 12 = 134 and ask １０ at
		/// 26, while bid １ sits right under at 146 and bid １０ at 254; ask and bid prices share the
		/// column at x 62, with ask quantities to the left and bid quantities to the right.
		/// </summary>
		private void InitializeComponent()
		{
			string[] num = { "１", "２", "３", "４", "５", "６", "７", "８", "９", "１０" };
			this.Font = new Font("MS UI Gothic", 7F);
			addLabel(null, 0, 0, 40, Color.Black).Text = "現在値";
			addLabel("現在値", 40, 0, 52, Color.Black);
			addLabel(null, 92, 0, 40, Color.Black).Text = "出来高";
			addLabel("出来高", 132, 0, 52, Color.Black);
			lblTime = addLabel(null, 0, 13, 80, Color.Crimson);
			addButton("歩み値", 100, new EventHandler(btnTandS_Click));
			addButton("補足", 142, new EventHandler(btnHosoku_Click));
			// 売り気配は１０本目を上に、買い気配は１本目を上に並べる
			for (int i = 0; i < 10; i++)
			{
				int ask = BRD_TOP + (9 - i) * ROW_HEIGHT;
				int bid = BRD_TOP + (10 + i) * ROW_HEIGHT;
				addLabel("最良売気配数量" + num[i], 0, ask, 60, Color.Blue);
				addLabel("最良売気配値" + num[i], 62, ask, 60, Color.Blue);
				addLabel("最良買気配値" + num[i], 62, bid, 60, Color.Red);
				addLabel("最良買気配数量" + num[i], 124, bid, 60, Color.Red);
			}
			this.Size = new Size(formMain.BRD_FORM_WIDTH, formMain.BRD_FORM_HEIGHT);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.FormClosed += new FormClosedEventHandler(this.formBoard_FormClosed);
		}
	}
}
