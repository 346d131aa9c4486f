/*
 * Runs the main MDI window of a player that shows up to ten board windows per page, filled either
 * from encrypted log files or from a live DDE feed, across up to 30 pages. Menu handlers and the
 * page buttons add entries to lstDisp, the list of everything to show. setPageButton then sizes
 * the page bar, and btnPageDisp/showPage load or connect the entries of the chosen page into the
 * slots held in lstChild. During replay, tmrPlay_Tick advances each board's player and moves the
 * shared position playIndex. tbrPosSet then copies that position to the slider, the time label and
 * every child.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using DdeCnt;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace talveno
{
	/// <summary>
	/// The MDI parent form. lstDisp and lstChild share one index scheme: entry page*10+slot of
	/// lstDisp is shown in slot lstChild[slot]. A closed slot is set to null rather than removed,
	/// so that slot numbers stay stable.
	/// </summary>
	public class formMain : Form
	{
		// 板情報ウィンドウのサイズ固定（編集不可）
		public const int BRD_FORM_WIDTH = 192;
		/// <summary>
		/// Board windows are 192 by 294 pixels and laid out on a grid of this pitch. Slot n is
		/// placed at x = 192*(n % 5), y = 294*(n / 5) + 35.
		/// </summary>
		public const int BRD_FORM_HEIGHT = 294;
		/// <summary>
		/// Height used when children are re-laid out after one is closed.
		/// </summary>
		private const int MAIN_FORM_HEIGHT = 425;
		/// <summary>
		/// Declared alongside the other form sizes but not read by any method in this class.
		/// </summary>
		private const int MAIN_FORM_WIDTH = 213;
		/// <summary>
		/// Vertical offset that keeps the first grid row below the menu and toolbar.
		/// </summary>
		private const int HEAD_DISP_MARGIN = 35;

		/// <summary>
		/// Boards per grid row. With MAX_MDI_NO at 10, one page is two rows of five.
		/// </summary>
		private const int MAX_MDI_XNO = 5;
		/// <summary>
		/// Boards per page, and the size of the slot list that showPage walks through.
		/// </summary>
		private const int MAX_MDI_NO = 10;
		/// <summary>
		/// Upper limit on lstDisp. It equals 30 pages of 10, matching the 30 page buttons.
		/// </summary>
		private const int MAX_DISP_NO = 300;

		/// <summary>
		/// Start of the replay window as text. It is used only for the initial time label, "8:20
		/// 00".
		/// </summary>
		private const string PLAY_START = "8:20";
		private const string PLAY_END = "15:20";

		/// <summary>
		/// Time of day that playIndex 0 stands for. A playIndex in milliseconds is added to it to
		/// get a clock time.
		/// </summary>
		private TimeSpan PLAY_START_TIME = new TimeSpan(8, 20, 0);
		/// <summary>
		/// End of the replay window. It is passed to each log board as PlayEndTime in milliseconds.
		/// </summary>
		private TimeSpan PLAY_END_TIME = new TimeSpan(15, 20, 0);
		/// <summary>
		/// Length of the replay window in milliseconds: 7 h = 25,200,000, which runs from 8:20 to
		/// 15:20.
		/// </summary>
		private const int PLAY_ALL_TIME = 7 * 60 * 60 * 1000;
		/// <summary>
		/// Timer interval in milliseconds. The amount playback advances per tick is measured from
		/// TickCount, not assumed from this value.
		/// </summary>
		private const int PLAY_TIME_SPAN = 100;

		// 板表示中のタイマ処理
		//	 trueなら板表示処理（Update）を実行する
		//	 falseなら板表示処理じゃない（捨てる）
		private bool tickPlay = true;

		/// <summary>
		/// Total length used to map playIndex to the slider and for the "最後から" position. That
		/// position is playCount - 1 = 25,199,999 ms, which shows as 15:19 59.
		/// </summary>
		public int playCount = PLAY_ALL_TIME;

		// 開いている子画面を管理
		// いるのは開いた順だけで、閉じるとそこが空になる
		// ただし、参照の有無でどんな銘柄データがあるか束縛できる……
		List<formBoard> lstChild = new List<formBoard>();
		// 表示されるべき銘柄であるか
		List<DispStruct> lstDisp = new List<DispStruct>();

		/// <summary>
		/// The 30 page buttons in page order, filled in formMain_Load so a page number can index
		/// its button.
		/// </summary>
		List<Button> lstPageBtn = new List<Button>();

		/// <summary>
		/// Declared public but never assigned or read by any method in this class.
		/// </summary>
		public string playTime;
		/// <summary>
		/// Current replay position in milliseconds from 8:20. The value -1 is treated by tbrPosSet
		/// as "no position" and stops playback.
		/// </summary>
		public int playIndex;
		/// <summary>
		/// Playback direction: +1 while playing forward, -1 while rewinding.
		/// </summary>
		private int playDir;
		/// <summary>
		/// Speed multiplier parsed from tsCbxSpeed. Each tick advances playIndex by the elapsed
		/// milliseconds times this value.
		/// </summary>
		private int playRate;
		/// <summary>
		/// Zero-based index of the page currently shown. Page button n maps to dispPage n-1.
		/// </summary>
		private int dispPage;
		/// <summary>
		/// TickCount at the previous tick, or at the moment play started. The next tick measures
		/// its elapsed time from it.
		/// </summary>
		private int SaveTickCnt;

		private IContainer components;
		private MenuStrip msMain;
		private ToolStripMenuItem tsmiLog;
		private ToolStripMenuItem tsmiRrss;
		private ToolStripMenuItem tsmiClear;
		private OpenFileDialog ofdLog;
		private ToolStripMenuItem tsmiMail;
		private Timer tmrPlay;
		private TrackBar tbrPos;
		private Button btnP14;
		private Button btnP13;
		private Button btnP15;
		private Button btnP12;
		private Button btnP16;
		private Button btnP11;
		private Button btnP17;
		private Button btnP10;
		private Button btnP18;
		private Button btnP9;
		private Button btnP19;
		private Button btnP8;
		private Button btnP20;
		private Button btnP7;
		private Button btnP21;
		private Button btnP6;
		private Button btnP22;
		private Button btnP5;
		private Button btnP4;
		private Button btnP24;
		private Button btnP3;
		private Button btnP25;
		private Button btnP2;
		private Button btnP26;
		private Button btnP27;
		private Button btnP28;
		private Button btnP29;
		private Button btnP30;
		private Button btnP23;
		private Panel panel1;
		private ToolStripLabel toolStripLabel1;
		private ToolStripComboBox tsCbxSpeed;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripButton tsBtnBack;
		private ToolStripButton tsBtnPause;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripButton tsBtnForward;
		private ToolStripLabel toolStripLabel3;
		private ToolStripComboBox tsCbxPosition;
		private ToolStrip tsPlay;
		private Button btnP1;
		private ToolStripTextBox lblStatus;
		private ToolStripTextBox lblTime;
		private ToolStripMenuItem toolStripMenuItem1;


		/// <summary>
		/// Builds the controls only. Sizing, handler hookup and the page-button list are set up
		/// later in formMain_Load.
		/// </summary>
		public formMain()
		{
			InitializeComponent();
		}

		/// <summary>
		/// フォームが閉じられたとき呼ばれる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void formMain_FormClosed(object sender, FormClosedEventArgs e)
		{
		}

		/// <summary>
		/// フォームがロードされたとき呼ばれる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void formMain_Load(object sender, EventArgs e)
		{
			// Width fits five boards plus the frame: 192*5 + 21 = 981.
			this.Size = new Size(BRD_FORM_WIDTH * MAX_MDI_XNO + 21, 719);
			this.IsMdiContainer = true;

			// 実質的にMdiClaientを掴む方法はこれだけらしい（たぶん）
			MdiClient mc = null;
			// The MdiClient that hosts the children is created when IsMdiContainer becomes true,
			// so it is found by scanning Controls after that line. Its ControlRemoved event is how
			// the form learns a board was closed.
			foreach (Control i in this.Controls)
			{
				if (i is MdiClient)
					mc = (MdiClient)i;
			}
			if (mc != null)
				mc.ControlRemoved += new ControlEventHandler(mc_ControlRemoved);

			// 再生タイマー＋αの設定
			tmrPlay.Interval = PLAY_TIME_SPAN;
			// The handlers are detached while the initial index is set, so the startup selection
			// does not start a replay or run tbrPosSet before lstPageBtn exists.
			tsCbxSpeed.SelectedIndexChanged -= new EventHandler(tsCbxSpeed_SelectedIndexChanged);
			tsCbxSpeed.SelectedIndex = 0;
			tsCbxSpeed.SelectedIndexChanged += new EventHandler(tsCbxSpeed_SelectedIndexChanged);

			tsCbxPosition.SelectedIndexChanged -= new EventHandler(tsCbxPosition_SelectedIndexChanged);
			tsCbxPosition.SelectedIndex = 0;
			tsCbxPosition.SelectedIndexChanged += new EventHandler(tsCbxPosition_SelectedIndexChanged);

			// Order matters: lstPageBtn[i] must be the button for page i+1, because btnPageDisp
			// and setPageButton index the list by page number.
			lstPageBtn.Add(btnP1);
			lstPageBtn.Add(btnP2);
			lstPageBtn.Add(btnP3);
			lstPageBtn.Add(btnP4);
			lstPageBtn.Add(btnP5);
			lstPageBtn.Add(btnP6);
			lstPageBtn.Add(btnP7);
			lstPageBtn.Add(btnP8);
			lstPageBtn.Add(btnP9);
			lstPageBtn.Add(btnP10);
			lstPageBtn.Add(btnP11);
			lstPageBtn.Add(btnP12);
			lstPageBtn.Add(btnP13);
			lstPageBtn.Add(btnP14);
			lstPageBtn.Add(btnP15);
			lstPageBtn.Add(btnP16);
			lstPageBtn.Add(btnP17);
			lstPageBtn.Add(btnP18);
			lstPageBtn.Add(btnP19);
			lstPageBtn.Add(btnP20);
			lstPageBtn.Add(btnP21);
			lstPageBtn.Add(btnP22);
			lstPageBtn.Add(btnP23);
			lstPageBtn.Add(btnP24);
			lstPageBtn.Add(btnP25);
			lstPageBtn.Add(btnP26);
			lstPageBtn.Add(btnP27);
			lstPageBtn.Add(btnP28);
			lstPageBtn.Add(btnP29);
			lstPageBtn.Add(btnP30);

			// Every page button starts hidden. setPageButton shows them once lstDisp has more than
			// one page.
			for (int i = 0; i < 30; i++)
				lstPageBtn[i].Visible = false;

			// Shows the start of the window with zero seconds. The replay handlers later strip the
			// last three characters to get "8:20".
			lblTime.Text = PLAY_START + " 00";

			// If the registry says the program is registered but the stored password does not
			// equal the hash computed from the ID, the flag is cleared and written back. The
			// two-topic trial limit then applies.
			UserRegKey regkey = new UserRegKey();
			if (regkey.confirmed)
			{
				string passwd = regkey.cmpassword;
				if ( !passwd.Equals( frmSet.getHsshStrig( frmSet.getId())))
				{
					regkey.confirmed = false;
					regkey.WriteRegKey();
				}
			}
		}

		/// <summary>
		/// Handler body is empty and no event is attached to it in this class.
		/// </summary>
		private void mc_ControlAdded(object sender, ControlEventArgs e)
		{
		}

		/// <summary>
		/// MdiChlidrenから子フォーム（formBoard）が消えたとき呼ばれる
		//	最後に消えたとき自動でMinimizedに飛ぶ、あの動作から
		//	ControlRemovedで呼んでくれてる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void mc_ControlRemoved(object sender, ControlEventArgs e)
		{
			// Maps the closed window's slot on the current page to its lstDisp entry. For example,
			// slot 3 on page 1 is entry 10*1 + 3 = 13, and that entry is dropped so it is not
			// shown again.
			int idx = MAX_MDI_NO * dispPage + lstChild.IndexOf((formBoard)e.Control);
			if ((idx >= 0) && (idx < lstDisp.Count))
			{
				lstDisp.RemoveRange(idx, 1);
			}
			// The slot is nulled, not removed, so the other boards keep their slot numbers.
			lstChild[lstChild.IndexOf((formBoard)e.Control)] = null;

			// The handler returns early after the last child closes, so the relayout and page
			// refresh below are skipped.
			if (MdiChildren.Length == 0)
			{
				return;
			}
			if (lstDisp.Count < 0)
				return;

			this.Size = new Size(BRD_FORM_WIDTH * MAX_MDI_XNO - 5 + 1, MAIN_FORM_HEIGHT);
			int i = 0;
			// Packs the remaining children onto the grid in MdiChildren order. showPage then
			// re-lays them out by slot.
			foreach (formBoard j in MdiChildren)
			{
				Point point1 = new Point(BRD_FORM_WIDTH * (i % MAX_MDI_XNO),
											BRD_FORM_HEIGHT * (i / MAX_MDI_XNO) + HEAD_DISP_MARGIN);
				j.Location = point1;
				i++;
			}
			setPageButton();
			// If the removal leaves the entry count at an exact multiple of 10 while the view is
			// past page 0, the view steps back one page. For example, with 20 entries left it
			// moves from index 2 to 1.
			if ((lstDisp.Count % MAX_MDI_NO) == 0 && dispPage > 0)
				dispPage--;
			btnPageDisp(dispPage + 1);

		}

		/// <summary>
		/// ログファイル追加
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsmiLog_Click(object sender, EventArgs e)
		{
			// The open-file dialog allows several files. Each chosen file becomes one lstDisp
			// entry.
			ofdLog.Filter = "ログファイル(*.bin)|*.bin" + "|All files(*.*)|*.*";

			if (ofdLog.ShowDialog() != DialogResult.OK)
				return;

			//銘柄フォームを作る、再生する
			foreach (string i in ofdLog.FileNames)
			{
				// Stops at the first file that would exceed MAX_DISP_NO. addLogList has already
				// shown the warning.
				if (addLogList(i) == false)
					break;
			}
			// Files are only listed here. Reading and decrypting happen when showPage loads the
			// page that holds them.
			setPageButton();
			btnPageDisp(dispPage + 1);
		}

		/// <summary>
		/// RRSSで新規追加
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsmiRrss_Click(object sender, EventArgs e)
		{
			formTopicSelect dlgSel = new formTopicSelect();

			if (dlgSel.ShowDialog() != DialogResult.OK)
				return;

			// Without a confirmed registration, only the two topic codes written in the condition
			// are accepted.
			UserRegKey regkey = new UserRegKey();
			if ((regkey.confirmed == false)
				&& (!dlgSel.inName.Equals("8306.T")) && (!dlgSel.inName.Equals("3632.T")))
			{
				MessageBox.Show("お試し版で再生できるのは、8306.T 三菱東京ＵＦＪ銀行(東証１部）、3632.T グリー（マザーズ）です。");
				return;
			}
			// The entry holds only the topic name. The DDE connection is made and checked in
			// showPage.
			addRSSList(dlgSel.inName);
			setPageButton();
			btnPageDisp(dispPage + 1);
		}

		/// <summary>
		/// 玉板以外を新規作成する際に呼び出される
		/// </summary>
		/// <param name="childForm"></param>
		private void mdiCreate(formBoard childForm)
		{
			// 番号引き継ぎ
			int childNum = MdiChildren.Length;
			// Uses the current number of MDI children as the slot for the new board.
			mdiCreate(childForm, childNum);
		}

		/// <summary>
		/// 
		/// </summary>
		/// <param name="childForm"></param>
		/// <param name="childNum"></param>
		private void mdiCreate(formBoard childForm, int childNum)
		{
			// The parent is set before the range check. A slot number above MAX_MDI_NO gets its
			// form disposed and is neither stored nor shown.
			childForm.MdiParent = this;
			if (childNum > MAX_MDI_NO)
			{
				childForm.Dispose();
				return;
			}
			// Example: slot 7 lands at x = 192*(7 % 5) = 384, y = 294*(7 / 5) + 35 = 329.
			Point point1 = new Point(BRD_FORM_WIDTH * (childNum % MAX_MDI_XNO),
									BRD_FORM_HEIGHT * (childNum / MAX_MDI_XNO) + HEAD_DISP_MARGIN);
			childForm.Location = point1;

			this.Size = new Size(BRD_FORM_WIDTH * MAX_MDI_XNO + 21, 719);

			// Reuses a freed (null) slot when one exists at this index, and otherwise appends.
			// This keeps lstChild[slot] aligned with the grid position.
			if (childNum < lstChild.Count)
				lstChild[childNum] = childForm;
			else
				lstChild.Add(childForm);
			childForm.Show();
		}

		/// <summary>
		/// 全銘柄クリア
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsmiClear_Click(object sender, EventArgs e)
		{
			// ControlRemoveで消されることを考えて、Temporaryを作り
			// そっちをDisposeさせる
			List<formBoard> temporary = new List<formBoard>(lstChild);

			// lstDisp is emptied before any window closes. mc_ControlRemoved then finds no entry
			// to remove, and its page refresh finds nothing left to show.
			lstDisp.Clear();

			foreach (formBoard i in temporary)
			{
				if (i != null)
					i.Close();
			}
		}

		/// <summary>
		/// メール設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsmiMail_Click(object sender, EventArgs e)
		{
			// The dialog is modal. The menu item that opens it is hidden in InitializeComponent.
			formMail fc = new formMail();
			fc.ShowDialog();
		}

		/// <summary>
		/// 巻戻しボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsBtnBack_Click(object sender, EventArgs e)
		{
			int wt;
			// int.TryParse accepts the leading space in items such as " 5". Text that is not a
			// number leaves playback unchanged.
			if (!int.TryParse(tsCbxSpeed.Text, out wt))
				return;
			// Menus and page buttons stay disabled while the boards are re-seeked, because
			// DoEvents below lets user input through.
			setPlayactive(false);
			Cursor cs = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			playRate = wt;

			List<formBoard> temporary = new List<formBoard>(lstChild);

			playDir = -1;

			foreach (formBoard i in temporary)
			{
				Application.DoEvents();
				if ((i != null) && (i.play != null))
				{
					// A start position from tsCbxPosition is applied only when starting from idle
					// or pause. When the speed changes mid-play, this handler is re-entered and
					// the boards keep their place.
					if (lblStatus.Text.Equals("－－－")
						|| lblStatus.Text.Equals("一時停止"))
					{
						switch (tsCbxPosition.SelectedItem.ToString())
						{
							case "最初から":
								i.play.FromStart();
								break;
							case "最後から":
								i.play.FromEnd();
								break;
							default:
								break;
						}
					}

					i.play.Back();
					i.play.PlayRate = wt;
					// Seeks by the label time minus its " ss" seconds part. For example, "11:50
					// 07" becomes "11:50".
					i.play.SearchTime(lblTime.Text.Substring(0, lblTime.Text.Length - 3));
				}
			}
			lblStatus.Text = "×" + wt.ToString() + " 巻戻中";
			Cursor.Current = cs;
			// Resets the tick baseline so the first timer tick measures only the time since play
			// began.
			SaveTickCnt = System.Environment.TickCount;
			playEnabler(true);
		}

		/// <summary>
		/// 早送りボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsBtnForward_Click(object sender, EventArgs e)
		{
			// Same flow as tsBtnBack_Click but with direction +1 and a guard for a short time
			// label.
			int wt;
			if (!int.TryParse(tsCbxSpeed.Text, out wt))
				return;
			setPlayactive(false);

			Cursor cs = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			playRate = wt;
			playDir = 1;

			List<formBoard> temporary = new List<formBoard>(lstChild);

			foreach (formBoard i in temporary)
			{
				Application.DoEvents();
				if ((i != null) && (i.play != null))
				{
					if (lblStatus.Text.Equals("－－－") 
						|| lblStatus.Text.Equals("一時停止"))
					{
						switch (tsCbxPosition.SelectedItem.ToString())
						{
							case "最初から":
								i.play.FromStart();
								break;
							case "最後から":
								i.play.FromEnd();
								break;
							default:
								break;
						}
					}

					i.play.Forward();
					i.play.PlayRate = wt;
					// An empty or too-short label falls back to a seek to "00:00".
					if (lblTime.Text.Length >= 3)
						i.play.SearchTime(lblTime.Text.Substring(0, lblTime.Text.Length - 3));
					else
						i.play.SearchTime("00:00");
				}
			}
			lblStatus.Text = "×" + wt.ToString() + " 再生中";
			lblStatus.BackColor = Color.DarkBlue;
			Cursor.Current = cs;

			SaveTickCnt = System.Environment.TickCount;
			playEnabler(true);
		}

		/// <summary>
		/// 一時停止ボタン
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsBtnPause_Click(object sender, EventArgs e)
		{
			// Stops the timer and re-enables the controls. playIndex is left where it is, so play
			// can resume from here.
			playEnabler(false);
			setPlayactive(true);
			lblStatus.Text = "一時停止";
		}

		/// <summary>
		/// コンボボックスの選択が変わったとき呼ばれる
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsCbxSpeed_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The status text records the current mode. Changing the speed restarts the same
			// direction at the new rate, and while idle or paused nothing happens.
			if (lblStatus.Text.Contains("再生中"))
				tsBtnForward_Click(sender, e);
			else if (lblStatus.Text.Contains("巻戻中"))
				tsBtnBack_Click(sender, e);
		}

		/// <summary>
		/// 開始位置のコンボ切り替え
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tsCbxPosition_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The case strings must match the items of tsCbxPosition exactly. Any other item, such
			// as "スライダ指定", falls to default and enables the slider.
			switch (tsCbxPosition.SelectedItem.ToString())
			{
				case "最初から":
					playIndex = 0;
					tbrPos.Enabled = false;
					break;
				case "最後から":
					// Places the position at the last millisecond of the window.
					playIndex = playCount - 1;
					tbrPos.Enabled = false;
					break;
				case "時刻指定":
					tbrPos.Enabled = true;
					// The dialog receives this form and opens modally. tbrPosSet below then shows
					// whatever playIndex is afterwards.
					formPosTime pst = new formPosTime(this);
					pst.ShowDialog();
					break;
				default:
					tbrPos.Enabled = true;
					break;
			}

			tbrPosSet();
		}

		/// <summary>
		/// スクロールバーで指定した時刻にする
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tbrPos_Scroll(object sender, EventArgs e)
		{
			// Works on a copy of lstChild so the loop is not disturbed if the list changes while
			// boards seek.
			List<formBoard> temporary = new List<formBoard>(lstChild);

			TimeSpan work = PLAY_START_TIME;
			// Converts the slider value to an offset within the window. With Maximum 4080, a value
			// of 2040 gives 12,600,000 ms, which is 3:30 after 8:20, that is 11:50.
			work = work.Add(TimeSpan.FromMilliseconds((double)PLAY_ALL_TIME * tbrPos.Value / tbrPos.Maximum));
			string setTime = work.Hours.ToString("0") + ":" + work.Minutes.ToString("00");
			
			foreach (formBoard i in temporary)
			{
				if ((i != null) && (i.play != null))
				{
					i.play.SearchTime(setTime);
				}
			}

			{
				lblTime.Text = setTime + " " + work.Seconds.ToString("00");
			}
			// Stores the same offset as the shared position the timer continues from.
			playIndex = (int)((double)PLAY_ALL_TIME * tbrPos.Value / tbrPos.Maximum);
		}

		/// <summary>
		///	再生点表示、初期表示などでの出来事
		/// </summary>
		private void tbrPosSet()
		{
			// A playIndex of -1 resets to the idle state: timer off, "－－－" status and an empty
			// time label.
			if (playIndex == -1)
			{
				playEnabler(false);
				lblStatus.Text = "－－－";
				lblStatus.BackColor = Color.DimGray;
				lblTime.Text = "";
			}
			else
			{
				try
				{
					// Inverse of the mapping in tbrPos_Scroll. For example, 12,600,000 ms gives
					// 4080*12600000/25199999, about 2040. A value outside 0..Maximum makes the
					// assignment throw, and the catch then pins the slider to Maximum.
					tbrPos.Value = (int)((float)tbrPos.Maximum * playIndex / (playCount - 1));
				}
				catch
				{
					tbrPos.Value = tbrPos.Maximum;
				}

				TimeSpan work = PLAY_START_TIME;
				work = work.Add(TimeSpan.FromMilliseconds(playIndex));
				// Label format is "H:mm ss". For example, playIndex 0 gives "8:20 00".
				lblTime.Text = work.Hours.ToString("0") + ":" + work.Minutes.ToString("00") + " " + work.Seconds.ToString("00");
			}

			List<formBoard> temporary = new List<formBoard>(lstChild);
			foreach (formBoard i in temporary)
			{
				// Each board refreshes its own position display after the shared position changes.
				if (i != null)
					i.tbrPosSet();
			}
		}

		/// <summary>
		/// 再生中か判定用
		/// </summary>
		/// <param name="trgSet"></param>
		public void playEnabler(bool trgSet)
		{
			// While playing, the timer runs and the position controls are locked. When stopped,
			// the slider is re-enabled only for the position modes that use it.
			if (trgSet)
			{
				tmrPlay.Enabled = true;
				tsCbxPosition.Enabled = false;
				tbrPos.Enabled = false;
			}
			else
			{
				tmrPlay.Enabled = false;
				tsCbxPosition.Enabled = true;

				switch (tsCbxPosition.SelectedItem.ToString())
				{
					case "最初から":
					case "最後から":
						tbrPos.Enabled = false;
						break;
					default:
						tbrPos.Enabled = true;
						break;
				}
			}
		}

		/// <summary> 
		/// 開始時刻の補正。時分を送る
		/// </summary>
		/// <param name="hour"></param>
		/// <param name="min"></param>
		public bool PlayTimeSet(decimal hour, decimal min)
		{
			string work;
			try {
				 work = hour.ToString() + ":" + min.ToString("0#");
			}
			catch {
				return false;
			}
			// Offset from 8:20 in milliseconds. For 9:05 this is (545 - 500) * 60,000 = 2,700,000.
			// The text passed on is "9:05", built with the minutes padded by "0#".
			playIndex = (int)(((double)(hour * 60 + min) - PLAY_START_TIME.TotalMinutes) * 60000);
			return PlayTimeSetstr(work);
		}

		/// <summary>
		/// 開始時刻の補正。文字列で送る
		/// </summary>
		/// <param name="time"></param>
		public bool PlayTimeSetstr(string time)
		{
			// Seeks every board that has a player to the given "H:mm" text, then refreshes the
			// displays. The method returns true without checking what the boards did.
			List<formBoard> temporary = new List<formBoard>(lstChild);

			foreach (formBoard i in temporary)
			{
				if ((i != null)  && (i.play != null))
				{
					i.play.SearchTime(time);
				}
			}
			tbrPosSet();

			return true;
		}

		/// <summary>
		/// タイマーに割り当てられた関数（100ms周期）
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void tmrPlay_Tick(object sender, EventArgs e)
		{
			// DoEvents inside the loop can let another Tick run before this one ends. The flag
			// makes such nested ticks return at once.
			if (tickPlay == false)
				return;

			tickPlay = false;

			List<formBoard> temporary = new List<formBoard>(lstChild);

			int CurTick = System.Environment.TickCount;
			foreach (formBoard i in temporary)
			{
				if ((i != null) && (i.play != null))
				{
					// Every board gets the same tick, so all boards advance to the same moment.
					i.play.CurTick = CurTick;
					// The player is updated repeatedly while PutOk is true. One more Update is
					// made when Idx is -1, the end marker.
					while (i.play.PutOk)
					{
						i.play.Update(i);
					}
					if (i.play.Idx == -1)
						i.play.Update(i);	// 終端ならEndを呼ぶ

					Application.DoEvents();
				}
			}

			// Advances the position by real elapsed time times rate times direction. For example,
			// 100 ms at ×10 forward adds 1,000 ms.
			playIndex += playDir * (CurTick - SaveTickCnt) * playRate;

			SaveTickCnt = CurTick;
			
			// At either end of the window, the position is clamped and playback pauses through the
			// pause handler, which re-enables the controls.
			if ((playDir > 0) && (playIndex >= PLAY_ALL_TIME))
			{
				playIndex = PLAY_ALL_TIME - 1;
				tsBtnPause_Click(new Object(), new EventArgs());
			}
			else if ((playDir < 0) && (playIndex <= 0))
			{
				playIndex = 0;
				tsBtnPause_Click(new Object(), new EventArgs());
			}

			tbrPosSet();

			tickPlay = true;
		}

		/// <summary>
		/// Handler body is empty and no event is attached to it in this class.
		/// </summary>
		private void lblPos_Click(object sender, EventArgs e)
		{
		}
		#region 板情報表示


		/// <summary>
		/// 新たにRSSを表示対象銘柄に新規追加
		/// </summary>
		/// <param name="rssName"></param>
		private bool addRSSList(string rssName)
		{
			// Rejects the entry once 300 entries exist, shows a warning and returns false.
			if (lstDisp.Count >= MAX_DISP_NO)
			{
				MessageBox.Show("表示できる銘柄は" + MAX_DISP_NO +
					"までです。",
					Assembly.GetExecutingAssembly().GetName().Name,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return false;
			}
			// An entry with rssname set and logfile left unset is treated by showPage as a DDE
			// board.
			DispStruct tmp = new DispStruct();
			tmp.rssname = rssName;
			lstDisp.Add(tmp);
			return true;
		}

		/// <summary>
		/// ログを対象銘柄へ新規追加
		/// </summary>
		/// <param name="logfile"></param>
		private bool addLogList(string logfile)
		{
			// Same limit as addRSSList. showPage treats an entry with logfile set as a log board.
			if (lstDisp.Count >= MAX_DISP_NO)
			{
				MessageBox.Show("表示できる銘柄は" + MAX_DISP_NO + 
					"までです。",
					Assembly.GetExecutingAssembly().GetName().Name,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);

				return false;
			}
			DispStruct tmp = new DispStruct();
			tmp.logfile = logfile;
			lstDisp.Add(tmp);
			return true;
		}

		/// <summary>
		/// 
		/// </summary>
		private void setPageButton()
		{
			// Pages needed minus one. With 25 entries this is (25 - 1) / 10 = 2, so buttons 1 to 3
			// are shown. With 10 or fewer entries it is 0, and the bar stays hidden.
			int maxpage;

// 割って丸める
			maxpage = (lstDisp.Count - 1) / MAX_MDI_NO;
			// トップページ０でのページボタンを止める（表示しない）
			if (maxpage == 0)
			{
				lstPageBtn[0].Visible = false;
			}
			else
			{
				for (int i = 0; (i <= maxpage) && (i < 30); i++)
					lstPageBtn[i].Visible = true;
			}
			// Hides every button after the last needed page, so the bar also shrinks after
			// removals.
			for (int i = maxpage + 1; i < 30; i++)
				lstPageBtn[i].Visible = false;
		}


		/// <summary>
		/// ページを切り替える
		/// </summary>
		/// <param name="pno"></param>
		private void showPage(int pno)
		{
			// Index in lstDisp of the first entry on page pno. Slot i of the page takes entry idx
			// + i.
			int idx = MAX_MDI_NO * pno;

			setPlayactive(false);

			Cursor cs = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			int i;
			// i and idx advance only when a slot is filled. The loop ends at the first slot with
			// no entry, or after 10 slots.
			for (i = 0; i < MAX_MDI_NO; )
			{
				Application.DoEvents();

				formBoard brd;
				if (lstChild.Count > i)
				{
					// A board that is not in log mode drops its DDE items before the slot is
					// refilled.
					brd = lstChild[i];
					if ((brd != null) && (brd.isLogMode() == false))
						brd.ddeItemDelete();
				}

				if (lstDisp.Count > idx)
				{
					if (lstDisp[idx].logfile != null)
					{
						string filename = lstDisp[idx].logfile;

						FileStream logFile = null;

						List<LogData> logfl;
						try
						{
							// Expected file layout: an Int32 IV length, an Int32 key length, the
							// IV bytes, the key bytes, then DES-encrypted XML of List<LogData>.
							logFile = new FileStream(filename, FileMode.Open, FileAccess.Read);
							XmlSerializer srLogFile = new XmlSerializer(typeof(List<LogData>));
							BinaryReader br = new BinaryReader(logFile);
							SymmetricAlgorithm desCSP = new DESCryptoServiceProvider();
							int IVLen = br.ReadInt32();
							int KeyLen = br.ReadInt32();
							byte[] btIV = new byte[IVLen];
							byte[] btKey = new byte[KeyLen];
							logFile.Read(btIV, 0, IVLen);
							desCSP.IV = btIV;
							logFile.Read(btKey, 0, KeyLen);
							desCSP.Key = btKey;

							//試し作り
							CryptoStream csLogFile = new CryptoStream(logFile, desCSP.CreateDecryptor(), CryptoStreamMode.Read);

							logfl = (List<LogData>)srLogFile.Deserialize(csLogFile);
							logFile.Close();
							br.Close();
							csLogFile.Close();

							try
							{
								using (FileStream fs = new FileStream("test.xml", FileMode.Create))
									srLogFile.Serialize(fs, logfl);
							}
							catch
							{
							}

							// An empty log is rejected. Its entry is removed and the page is left
							// unfinished: later slots are not refreshed, and controls and cursor
							// are restored.
							if (logfl.Count == 0)
							{
								MessageBox.Show(filename + "はデータがありません。",
									Assembly.GetExecutingAssembly().GetName().Name,
									MessageBoxButtons.OK, MessageBoxIcon.Error);

								lstDisp.RemoveAt(idx);
								setPlayactive(true);
								Cursor.Current = cs;
								return;
							}

							// Without registration, a log is accepted only if its first record
							// carries one of the two topic codes.
							UserRegKey regkey = new UserRegKey();
							if ((regkey.confirmed == false)
								&& (!logfl[0].Topic.Equals("8306.T")) && (!logfl[0].Topic.Equals("3632.T")))
							{
								MessageBox.Show("お試し版で再生できるのは、8306.T 三菱東京ＵＦＪ銀行(東証１部）、3632.T グリー（マザーズ）です。");
								lstDisp.RemoveAt(idx);
								setPlayactive(true);
								Cursor.Current = cs;
								return;
							}
						}
						catch
						{
							// Any failure in opening, decrypting or deserializing lands here. The
							// entry is removed, a message is shown, the stream is closed if it was
							// opened, and the method returns.
							lstDisp.RemoveAt(idx);
							MessageBox.Show(filename + "は再生できるログファイルではありません。", 
								Assembly.GetExecutingAssembly().GetName().Name,
								MessageBoxButtons.OK, MessageBoxIcon.Error);

							if (logFile != null)
								logFile.Close();
							setPlayactive(true);
							Cursor.Current = cs;
							return;
						}
							
						// A free slot gets a new board, while an existing board gets the new data
						// loaded into it.
						if ((lstChild.Count <= i) || (lstChild[i] == null))
						{
							brd = new formBoard(logfl);
							mdiCreate(brd, i);
						}
						else
						{
							brd = lstChild[i];
							brd.setLogFile(logfl);
						}

						// The player's window is set in milliseconds since midnight: 30,000,000 to
						// 55,200,000.
						brd.play.PlayStartTime = (int)PLAY_START_TIME.TotalMilliseconds;
						brd.play.PlayEndTime = (int)PLAY_END_TIME.TotalMilliseconds;
						brd.Visible = true;

						// The new log is seeked to the shared position to the minute, so it lines
						// up with the boards already playing.
						TimeSpan work = PLAY_START_TIME;
						work = work.Add(TimeSpan.FromMilliseconds(playIndex));
						string setTime = work.Hours.ToString("0") + ":" + work.Minutes.ToString("00");
						brd.play.SearchTime(setTime);

					}
					else if ((lstChild.Count > i) && (lstChild[i] != null))
					{
						// An existing board in this slot is reconnected. On failure the entry
						// stays in lstDisp, unlike the new-board branch below.
						brd = lstChild[i];

						if (!brd.DdeInit())
						{
							MessageBox.Show("楽天RSSに接続できません。\r\n" +
								"MarketSpeedおよび楽天RSSが\r\n" +
								"正しく起動されていることを確認して下さい。　　　　",
								Assembly.GetExecutingAssembly().GetName().Name,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							setPlayactive(true);
							Cursor.Current = cs;
							return;
						}

						if (!brd.DdeConnectionCheck(lstDisp[idx].rssname))
						{
							MessageBox.Show("指定した銘柄 【 " + lstDisp[idx].rssname + " 】 は\r\n" +
								"楽天RSSより応答がありません。　　　",
								Assembly.GetExecutingAssembly().GetName().Name + "　エラー",
								MessageBoxButtons.OK, MessageBoxIcon.Error);

							setPlayactive(true);
							Cursor.Current = cs;
							return;
						}
					}
					else
					{
						// A new board is created but added to the MDI only after both DDE checks
						// pass. On failure its entry is removed.
						brd = new formBoard();
						if (!brd.DdeInit())
						{
							MessageBox.Show("楽天RSSに接続できません。\r\n" +
								"MarketSpeedおよび楽天RSSが\r\n" +
								"正しく起動されていることを確認して下さい。　　　　",
								Assembly.GetExecutingAssembly().GetName().Name,
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							lstDisp.RemoveAt(idx);
							setPlayactive(true);
							Cursor.Current = cs;
							return;
						}
						if (!brd.DdeConnectionCheck(lstDisp[idx].rssname))
						{
							MessageBox.Show("指定した銘柄 【 " + lstDisp[idx].rssname + " 】 は\r\n" +
								"楽天RSSより応答がありません。　　　",
								Assembly.GetExecutingAssembly().GetName().Name + "　エラー",
								MessageBoxButtons.OK, MessageBoxIcon.Error);
							lstDisp.RemoveAt(idx);
							setPlayactive(true);
							Cursor.Current = cs;
							return;
						}
						mdiCreate(brd, i);
					}
					// Re-places the board in its slot position, because earlier removals may have
					// packed the windows differently.
					brd.Visible = true;
					Point point1 = new Point(BRD_FORM_WIDTH * (i % MAX_MDI_XNO),
								BRD_FORM_HEIGHT * (i / MAX_MDI_XNO) + HEAD_DISP_MARGIN);
					brd.Location = point1;
					i++;
					idx++;
				}
				else
				{
					break;
				}
			}
			// Slots after the last filled one are hidden rather than closed, so they can be reused
			// on another page.
			for (; i < lstChild.Count; i++)
			{
				if (lstChild[i] != null)
					lstChild[i].Visible = false;
			}
			Cursor.Current = cs;
			setPlayactive(true);
		}
		#endregion
#region 板情報ページ切り替え

		private void btnPageDisp(int page)
		{
			// Buttons are numbered from 1 and pages from 0. The old button's highlight is reset
			// before the new one is marked.
			page--;
			lstPageBtn[dispPage].BackColor = SystemColors.Control;
			lstPageBtn[page].BackColor = SystemColors.ControlLightLight;
			dispPage = page;
			showPage(dispPage);
		}

		/// <summary>
		/// Each page button passes its own 1-based number to btnPageDisp.
		/// </summary>
		private void btnP1_Click(object sender, EventArgs e)
		{
			btnPageDisp(1);
		}
		private void btnP2_Click(object sender, EventArgs e)
		{
			btnPageDisp(2);
		}
		private void btnP3_Click(object sender, EventArgs e)
		{
			btnPageDisp(3);
		}
		private void btnP4_Click(object sender, EventArgs e)
		{
			btnPageDisp(4);
		}
		private void btnP5_Click(object sender, EventArgs e)
		{
			btnPageDisp(5);
		}

		private void btnP6_Click(object sender, EventArgs e)
		{
			btnPageDisp(6);
		}

		private void btnP7_Click(object sender, EventArgs e)
		{
			btnPageDisp(7);
		}

		private void btnP8_Click(object sender, EventArgs e)
		{
			btnPageDisp(8);
		}

		private void btnP9_Click(object sender, EventArgs e)
		{
			btnPageDisp(9);
		}

		private void btnP10_Click(object sender, EventArgs e)
		{
			btnPageDisp(10);
		}

		private void btnP11_Click(object sender, EventArgs e)
		{
			btnPageDisp(11);
		}

		private void btnP12_Click(object sender, EventArgs e)
		{
			btnPageDisp(12);
		}

		private void btnP13_Click(object sender, EventArgs e)
		{
			btnPageDisp(13);
		}

		private void btnP14_Click(object sender, EventArgs e)
		{
			btnPageDisp(14);
		}

		private void btnP15_Click(object sender, EventArgs e)
		{
			btnPageDisp(15);
		}

		private void btnP16_Click(object sender, EventArgs e)
		{
			btnPageDisp(16);
		}

		private void btnP17_Click(object sender, EventArgs e)
		{
			btnPageDisp(17);
		}

		private void btnP18_Click(object sender, EventArgs e)
		{
			btnPageDisp(18);
		}

		private void btnP19_Click(object sender, EventArgs e)
		{
			btnPageDisp(19);
		}

		private void btnP20_Click(object sender, EventArgs e)
		{
			btnPageDisp(20);
		}

		private void btnP21_Click(object sender, EventArgs e)
		{
			btnPageDisp(21);
		}

		private void btnP22_Click(object sender, EventArgs e)
		{
			btnPageDisp(22);
		}

		private void btnP23_Click(object sender, EventArgs e)
		{
			btnPageDisp(23);
		}

		private void btnP24_Click(object sender, EventArgs e)
		{
			btnPageDisp(24);
		}

		private void btnP25_Click(object sender, EventArgs e)
		{
			btnPageDisp(25);
		}

		private void btnP26_Click(object sender, EventArgs e)
		{
			btnPageDisp(26);
		}

		private void btnP27_Click(object sender, EventArgs e)
		{
			btnPageDisp(27);
		}

		private void btnP28_Click(object sender, EventArgs e)
		{
			btnPageDisp(28);
		}

		private void btnP29_Click(object sender, EventArgs e)
		{
			btnPageDisp(29);
		}

		private void btnP30_Click(object sender, EventArgs e)
		{
			btnPageDisp(30);
		}
		#endregion

		/// <summary>
		/// すべての機能の利用を抑止
		/// </summary>
		/// <param name="flag"></param>
		private void setPlayactive(bool flag)
		{
			// Turns the menus, the position combo and the page buttons on or off together. It also
			// shows or hides each board's control box, so boards cannot be closed while a page
			// loads or a seek runs.
			tsmiLog.Enabled = flag;
			tsmiRrss.Enabled = flag;
			tsmiClear.Enabled = flag;
			tsmiMail.Enabled = flag;
			tsCbxPosition.Enabled = flag;
			foreach (Button i in lstPageBtn)
			{
				if (i != null)
					i.Enabled = flag;
			}
			foreach (formBoard j in lstChild)
			{
				if (j != null)
					j.ControlBox = flag;
			}
		}


		private void formMain_Scroll(object sender, ScrollEventArgs e)
		{
			// Puts every stored board back on its slot position when the form scrolls.
			for (int i = 0; i < lstChild.Count; i++)
			{
				Point point1 = new Point(BRD_FORM_WIDTH * (i % MAX_MDI_XNO),
											BRD_FORM_HEIGHT * (i / MAX_MDI_XNO) + HEAD_DISP_MARGIN);
				if (lstChild[i] != null)
					lstChild[i].Location = point1;
			}
		}


		//　Menuバーの購入・登録
		private void toolStripMenuItem1_Click(object sender, EventArgs e)
		{
			// Opens the purchase and registration dialog. Any exception thrown from the dialog is
			// discarded.
			try {
				frmSet frmst = new frmSet();
				frmst.ShowDialog();
			} catch {
				;
			}
		}

		/// <summary>
		/// Disposes the designer container, which owns tmrPlay, before the form itself.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// Designer-built layout. tbrPos.Maximum of 4080 is the slider scale used in tbrPos_Scroll
		/// and tbrPosSet. The strings of tsCbxPosition must match the switch cases in the handlers,
		/// and the speed items are parsed as integers.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new Container();
			ComponentResourceManager resources = new ComponentResourceManager(typeof(formMain));
			this.msMain = new MenuStrip();
			this.tsmiLog = new ToolStripMenuItem();
			this.tsmiRrss = new ToolStripMenuItem();
			this.tsmiClear = new ToolStripMenuItem();
			this.tsmiMail = new ToolStripMenuItem();
			this.toolStripMenuItem1 = new ToolStripMenuItem();
			this.ofdLog = new OpenFileDialog();
			this.tmrPlay = new Timer(this.components);
			this.tbrPos = new TrackBar();
			this.btnP14 = new Button();
			this.btnP13 = new Button();
			this.btnP15 = new Button();
			this.btnP12 = new Button();
			this.btnP16 = new Button();
			this.btnP11 = new Button();
			this.btnP17 = new Button();
			this.btnP10 = new Button();
			this.btnP18 = new Button();
			this.btnP9 = new Button();
			this.btnP19 = new Button();
			this.btnP8 = new Button();
			this.btnP20 = new Button();
			this.btnP7 = new Button();
			this.btnP21 = new Button();
			this.btnP6 = new Button();
			this.btnP22 = new Button();
			this.btnP5 = new Button();
			this.btnP4 = new Button();
			this.btnP24 = new Button();
			this.btnP3 = new Button();
			this.btnP25 = new Button();
			this.btnP2 = new Button();
			this.btnP26 = new Button();
			this.btnP27 = new Button();
			this.btnP28 = new Button();
			this.btnP29 = new Button();
			this.btnP30 = new Button();
			this.btnP23 = new Button();
			this.panel1 = new Panel();
			this.btnP1 = new Button();
			this.toolStripLabel1 = new ToolStripLabel();
			this.tsCbxSpeed = new ToolStripComboBox();
			this.toolStripSeparator1 = new ToolStripSeparator();
			this.tsBtnBack = new ToolStripButton();
			this.tsBtnPause = new ToolStripButton();
			this.toolStripSeparator2 = new ToolStripSeparator();
			this.tsBtnForward = new ToolStripButton();
			this.toolStripLabel3 = new ToolStripLabel();
			this.tsCbxPosition = new ToolStripComboBox();
			this.tsPlay = new ToolStrip();
			this.lblStatus = new ToolStripTextBox();
			this.lblTime = new ToolStripTextBox();
			this.msMain.SuspendLayout();
			((ISupportInitialize)(this.tbrPos)).BeginInit();
			this.panel1.SuspendLayout();
			this.tsPlay.SuspendLayout();
			this.SuspendLayout();
			// 
			// msMain
			// 
			this.msMain.Items.AddRange(new ToolStripItem[] {
				this.tsmiLog,
				this.tsmiRrss,
				this.tsmiClear,
				this.tsmiMail,
				this.toolStripMenuItem1});
			this.msMain.Location = new Point(0, 0);
			this.msMain.Name = "msMain";
			this.msMain.Size = new Size(782, 24);
			this.msMain.TabIndex = 0;
			this.msMain.Text = "menuStrip1";
			// 
			// tsmiLog
			// 
			this.tsmiLog.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold);
			this.tsmiLog.Name = "tsmiLog";
			this.tsmiLog.Size = new Size(95, 20);
			this.tsmiLog.Text = "ログファイル";
			this.tsmiLog.Click += new EventHandler(this.tsmiLog_Click);
			// 
			// tsmiRrss
			// 
			this.tsmiRrss.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold);
			this.tsmiRrss.Name = "tsmiRrss";
			this.tsmiRrss.Size = new Size(121, 20);
			this.tsmiRrss.Text = "楽天RSS接続";
			this.tsmiRrss.Click += new EventHandler(this.tsmiRrss_Click);
			// 
			// tsmiClear
			// 
			this.tsmiClear.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold);
			this.tsmiClear.Name = "tsmiClear";
			this.tsmiClear.Size = new Size(106, 20);
			this.tsmiClear.Text = "全銘柄クリア";
			this.tsmiClear.Click += new EventHandler(this.tsmiClear_Click);
			// 
			// tsmiMail
			// 
			this.tsmiMail.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold);
			this.tsmiMail.Name = "tsmiMail";
			this.tsmiMail.Size = new Size(94, 20);
			this.tsmiMail.Text = "メール設定";
			this.tsmiMail.Visible = false;
			this.tsmiMail.Click += new EventHandler(this.tsmiMail_Click);
			// 
			// toolStripMenuItem1
			// 
			this.toolStripMenuItem1.Font = new Font("MS UI Gothic", 12F, FontStyle.Bold);
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			this.toolStripMenuItem1.Size = new Size(97, 20);
			this.toolStripMenuItem1.Text = "購入・登録";
			this.toolStripMenuItem1.Click += new EventHandler(this.toolStripMenuItem1_Click);
			// 
			// ofdLog
			// 
			this.ofdLog.Multiselect = true;
			// 
			// tmrPlay
			// 
			this.tmrPlay.Tick += new EventHandler(this.tmrPlay_Tick);
			// 
			// tbrPos
			// 
			this.tbrPos.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.tbrPos.AutoSize = false;
			this.tbrPos.BackColor = SystemColors.Control;
			this.tbrPos.ImeMode = ImeMode.NoControl;
			this.tbrPos.Location = new Point(6, -1);
			this.tbrPos.Margin = new Padding(0);
			this.tbrPos.Maximum = 4080;
			this.tbrPos.Name = "tbrPos";
			this.tbrPos.Size = new Size(740, 25);
			this.tbrPos.TabIndex = 168;
			this.tbrPos.Scroll += new EventHandler(this.tbrPos_Scroll);
			// 
			// btnP1
			// 
			this.btnP1.Location = new Point(9, 22);
			this.btnP1.Name = "btnP1";
			this.btnP1.Size = new Size(26, 18);
			this.btnP1.TabIndex = 170;
			this.btnP1.Text = "1";
			this.btnP1.UseVisualStyleBackColor = true;
			this.btnP1.Visible = false;
			this.btnP1.Click += new EventHandler(this.btnP1_Click);
			// 
			// btnP2
			// 
			this.btnP2.Location = new Point(34, 22);
			this.btnP2.Name = "btnP2";
			this.btnP2.Size = new Size(26, 18);
			this.btnP2.TabIndex = 171;
			this.btnP2.Text = "2";
			this.btnP2.UseVisualStyleBackColor = true;
			this.btnP2.Visible = false;
			this.btnP2.Click += new EventHandler(this.btnP2_Click);
			// 
			// btnP3
			// 
			this.btnP3.Location = new Point(59, 22);
			this.btnP3.Name = "btnP3";
			this.btnP3.Size = new Size(26, 18);
			this.btnP3.TabIndex = 172;
			this.btnP3.Text = "3";
			this.btnP3.UseVisualStyleBackColor = true;
			this.btnP3.Visible = false;
			this.btnP3.Click += new EventHandler(this.btnP3_Click);
			// 
			// btnP4
			// 
			this.btnP4.Location = new Point(85, 22);
			this.btnP4.Name = "btnP4";
			this.btnP4.Size = new Size(26, 18);
			this.btnP4.TabIndex = 173;
			this.btnP4.Text = "4";
			this.btnP4.UseVisualStyleBackColor = true;
			this.btnP4.Visible = false;
			this.btnP4.Click += new EventHandler(this.btnP4_Click);
			// 
			// btnP5
			// 
			this.btnP5.Location = new Point(110, 22);
			this.btnP5.Name = "btnP5";
			this.btnP5.Size = new Size(26, 18);
			this.btnP5.TabIndex = 174;
			this.btnP5.Text = "5";
			this.btnP5.UseVisualStyleBackColor = true;
			this.btnP5.Visible = false;
			this.btnP5.Click += new EventHandler(this.btnP5_Click);
			// 
			// btnP6
			// 
			this.btnP6.Location = new Point(135, 22);
			this.btnP6.Name = "btnP6";
			this.btnP6.Size = new Size(26, 18);
			this.btnP6.TabIndex = 175;
			this.btnP6.Text = "6";
			this.btnP6.UseVisualStyleBackColor = true;
			this.btnP6.Visible = false;
			this.btnP6.Click += new EventHandler(this.btnP6_Click);
			// 
			// btnP7
			// 
			this.btnP7.Location = new Point(160, 22);
			this.btnP7.Name = "btnP7";
			this.btnP7.Size = new Size(26, 18);
			this.btnP7.TabIndex = 176;
			this.btnP7.Text = "7";
			this.btnP7.UseVisualStyleBackColor = true;
			this.btnP7.Visible = false;
			this.btnP7.Click += new EventHandler(this.btnP7_Click);
			// 
			// btnP8
			// 
			this.btnP8.Location = new Point(186, 22);
			this.btnP8.Name = "btnP8";
			this.btnP8.Size = new Size(26, 18);
			this.btnP8.TabIndex = 177;
			this.btnP8.Text = "8";
			this.btnP8.UseVisualStyleBackColor = true;
			this.btnP8.Visible = false;
			this.btnP8.Click += new EventHandler(this.btnP8_Click);
			// 
			// btnP9
			// 
			this.btnP9.Location = new Point(211, 22);
			this.btnP9.Name = "btnP9";
			this.btnP9.Size = new Size(26, 18);
			this.btnP9.TabIndex = 178;
			this.btnP9.Text = "9";
			this.btnP9.UseVisualStyleBackColor = true;
			this.btnP9.Visible = false;
			this.btnP9.Click += new EventHandler(this.btnP9_Click);
			// 
			// btnP10
			// 
			this.btnP10.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.btnP10.Location = new Point(236, 22);
			this.btnP10.Name = "btnP10";
			this.btnP10.Size = new Size(26, 18);
			this.btnP10.TabIndex = 179;
			this.btnP10.Text = "10";
			this.btnP10.UseVisualStyleBackColor = true;
			this.btnP10.Visible = false;
			this.btnP10.Click += new EventHandler(this.btnP10_Click);
			// 
			// btnP11
			// 
			this.btnP11.Location = new Point(262, 22);
			this.btnP11.Name = "btnP11";
			this.btnP11.Size = new Size(26, 18);
			this.btnP11.TabIndex = 180;
			this.btnP11.Text = "11";
			this.btnP11.UseVisualStyleBackColor = true;
			this.btnP11.Visible = false;
			this.btnP11.Click += new EventHandler(this.btnP11_Click);
			// 
			// btnP12
			// 
			this.btnP12.Location = new Point(287, 22);
			this.btnP12.Name = "btnP12";
			this.btnP12.Size = new Size(26, 18);
			this.btnP12.TabIndex = 181;
			this.btnP12.Text = "12";
			this.btnP12.UseVisualStyleBackColor = true;
			this.btnP12.Click += new EventHandler(this.btnP12_Click);
			// 
			// btnP13
			// 
			this.btnP13.Location = new Point(312, 22);
			this.btnP13.Name = "btnP13";
			this.btnP13.Size = new Size(26, 18);
			this.btnP13.TabIndex = 182;
			this.btnP13.Text = "13";
			this.btnP13.UseVisualStyleBackColor = true;
			this.btnP13.Click += new EventHandler(this.btnP13_Click);
			// 
			// btnP14
			// 
			this.btnP14.Location = new Point(338, 22);
			this.btnP14.Name = "btnP14";
			this.btnP14.Size = new Size(26, 18);
			this.btnP14.TabIndex = 183;
			this.btnP14.Text = "14";
			this.btnP14.UseVisualStyleBackColor = true;
			this.btnP14.Click += new EventHandler(this.btnP14_Click);
			// 
			// btnP15
			// 
			this.btnP15.Location = new Point(363, 22);
			this.btnP15.Name = "btnP15";
			this.btnP15.Size = new Size(26, 18);
			this.btnP15.TabIndex = 184;
			this.btnP15.Text = "15";
			this.btnP15.UseVisualStyleBackColor = true;
			this.btnP15.Click += new EventHandler(this.btnP15_Click);
			// 
			// btnP16
			// 
			this.btnP16.Location = new Point(388, 22);
			this.btnP16.Name = "btnP16";
			this.btnP16.Size = new Size(26, 18);
			this.btnP16.TabIndex = 185;
			this.btnP16.Text = "16";
			this.btnP16.UseVisualStyleBackColor = true;
			this.btnP16.Click += new EventHandler(this.btnP16_Click);
			// 
			// btnP17
			// 
			this.btnP17.Location = new Point(413, 22);
			this.btnP17.Name = "btnP17";
			this.btnP17.Size = new Size(26, 18);
			this.btnP17.TabIndex = 186;
			this.btnP17.Text = "17";
			this.btnP17.UseVisualStyleBackColor = true;
			this.btnP17.Click += new EventHandler(this.btnP17_Click);
			// 
			// btnP18
			// 
			this.btnP18.Location = new Point(439, 22);
			this.btnP18.Name = "btnP18";
			this.btnP18.Size = new Size(26, 18);
			this.btnP18.TabIndex = 187;
			this.btnP18.Text = "18";
			this.btnP18.UseVisualStyleBackColor = true;
			this.btnP18.Click += new EventHandler(this.btnP18_Click);
			// 
			// btnP19
			// 
			this.btnP19.Location = new Point(464, 22);
			this.btnP19.Name = "btnP19";
			this.btnP19.Size = new Size(26, 18);
			this.btnP19.TabIndex = 188;
			this.btnP19.Text = "19";
			this.btnP19.UseVisualStyleBackColor = true;
			this.btnP19.Click += new EventHandler(this.btnP19_Click);
			// 
			// btnP20
			// 
			this.btnP20.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.btnP20.Location = new Point(489, 22);
			this.btnP20.Name = "btnP20";
			this.btnP20.Size = new Size(26, 18);
			this.btnP20.TabIndex = 189;
			this.btnP20.Text = "20";
			this.btnP20.UseVisualStyleBackColor = true;
			this.btnP20.Click += new EventHandler(this.btnP20_Click);
			// 
			// btnP21
			// 
			this.btnP21.Location = new Point(515, 22);
			this.btnP21.Name = "btnP21";
			this.btnP21.Size = new Size(26, 18);
			this.btnP21.TabIndex = 190;
			this.btnP21.Text = "21";
			this.btnP21.UseVisualStyleBackColor = true;
			this.btnP21.Click += new EventHandler(this.btnP21_Click);
			// 
			// btnP22
			// 
			this.btnP22.Location = new Point(540, 22);
			this.btnP22.Name = "btnP22";
			this.btnP22.Size = new Size(26, 18);
			this.btnP22.TabIndex = 191;
			this.btnP22.Text = "22";
			this.btnP22.UseVisualStyleBackColor = true;
			this.btnP22.Click += new EventHandler(this.btnP22_Click);
			// 
			// btnP23
			// 
			this.btnP23.Location = new Point(565, 22);
			this.btnP23.Name = "btnP23";
			this.btnP23.Size = new Size(26, 18);
			this.btnP23.TabIndex = 192;
			this.btnP23.Text = "23";
			this.btnP23.UseVisualStyleBackColor = true;
			this.btnP23.Click += new EventHandler(this.btnP23_Click);
			// 
			// btnP24
			// 
			this.btnP24.Location = new Point(591, 22);
			this.btnP24.Name = "btnP24";
			this.btnP24.Size = new Size(26, 18);
			this.btnP24.TabIndex = 193;
			this.btnP24.Text = "24";
			this.btnP24.UseVisualStyleBackColor = true;
			this.btnP24.Click += new EventHandler(this.btnP24_Click);
			// 
			// btnP25
			// 
			this.btnP25.Location = new Point(616, 22);
			this.btnP25.Name = "btnP25";
			this.btnP25.Size = new Size(26, 18);
			this.btnP25.TabIndex = 194;
			this.btnP25.Text = "25";
			this.btnP25.UseVisualStyleBackColor = true;
			this.btnP25.Click += new EventHandler(this.btnP25_Click);
			// 
			// btnP26
			// 
			this.btnP26.Location = new Point(641, 22);
			this.btnP26.Name = "btnP26";
			this.btnP26.Size = new Size(26, 18);
			this.btnP26.TabIndex = 195;
			this.btnP26.Text = "26";
			this.btnP26.UseVisualStyleBackColor = true;
			this.btnP26.Click += new EventHandler(this.btnP26_Click);
			// 
			// btnP27
			// 
			this.btnP27.Location = new Point(666, 22);
			this.btnP27.Name = "btnP27";
			this.btnP27.Size = new Size(26, 18);
			this.btnP27.TabIndex = 196;
			this.btnP27.Text = "27";
			this.btnP27.UseVisualStyleBackColor = true;
			this.btnP27.Click += new EventHandler(this.btnP27_Click);
			// 
			// btnP28
			// 
			this.btnP28.Location = new Point(692, 22);
			this.btnP28.Name = "btnP28";
			this.btnP28.Size = new Size(26, 18);
			this.btnP28.TabIndex = 197;
			this.btnP28.Text = "28";
			this.btnP28.UseVisualStyleBackColor = true;
			this.btnP28.Click += new EventHandler(this.btnP28_Click);
			// 
			// btnP29
			// 
			this.btnP29.Location = new Point(717, 22);
			this.btnP29.Name = "btnP29";
			this.btnP29.Size = new Size(26, 18);
			this.btnP29.TabIndex = 198;
			this.btnP29.Text = "29";
			this.btnP29.UseVisualStyleBackColor = true;
			this.btnP29.Click += new EventHandler(this.btnP29_Click);
			// 
			// btnP30
			// 
			this.btnP30.Font = new Font("MS UI Gothic", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(128)));
			this.btnP30.Location = new Point(742, 22);
			this.btnP30.Name = "btnP30";
			this.btnP30.Size = new Size(26, 18);
			this.btnP30.TabIndex = 199;
			this.btnP30.Text = "30";
			this.btnP30.UseVisualStyleBackColor = true;
			this.btnP30.Click += new EventHandler(this.btnP30_Click);
			// 
			// panel1
			// 
			this.panel1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.panel1.Controls.Add(this.btnP23);
			this.panel1.Controls.Add(this.btnP30);
			this.panel1.Controls.Add(this.btnP29);
			this.panel1.Controls.Add(this.btnP28);
			this.panel1.Controls.Add(this.btnP27);
			this.panel1.Controls.Add(this.btnP1);
			this.panel1.Controls.Add(this.btnP26);
			this.panel1.Controls.Add(this.btnP2);
			this.panel1.Controls.Add(this.btnP25);
			this.panel1.Controls.Add(this.btnP3);
			this.panel1.Controls.Add(this.btnP24);
			this.panel1.Controls.Add(this.btnP4);
			this.panel1.Controls.Add(this.btnP5);
			this.panel1.Controls.Add(this.btnP22);
			this.panel1.Controls.Add(this.btnP6);
			this.panel1.Controls.Add(this.btnP21);
			this.panel1.Controls.Add(this.btnP7);
			this.panel1.Controls.Add(this.btnP20);
			this.panel1.Controls.Add(this.btnP8);
			this.panel1.Controls.Add(this.btnP19);
			this.panel1.Controls.Add(this.btnP9);
			this.panel1.Controls.Add(this.btnP18);
			this.panel1.Controls.Add(this.btnP10);
			this.panel1.Controls.Add(this.btnP17);
			this.panel1.Controls.Add(this.btnP11);
			this.panel1.Controls.Add(this.btnP16);
			this.panel1.Controls.Add(this.btnP12);
			this.panel1.Controls.Add(this.btnP15);
			this.panel1.Controls.Add(this.btnP13);
			this.panel1.Controls.Add(this.btnP14);
			this.panel1.Controls.Add(this.tbrPos);
			this.panel1.Location = new Point(-3, 52);
			this.panel1.Name = "panel1";
			this.panel1.Size = new Size(773, 40);
			this.panel1.TabIndex = 200;
			// 
			// toolStripLabel1
			// 
			this.toolStripLabel1.Font = new Font("MS UI Gothic", 11F, FontStyle.Bold);
			this.toolStripLabel1.Name = "toolStripLabel1";
			this.toolStripLabel1.Size = new Size(96, 28);
			this.toolStripLabel1.Text = "再生速度：×";
			// 
			// tsCbxSpeed
			// 
			this.tsCbxSpeed.AutoSize = false;
			this.tsCbxSpeed.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
			this.tsCbxSpeed.Items.AddRange(new object[] {
				" 1",
				" 2",
				" 3",
				" 4",
				" 5",
				" 6",
				" 7",
				" 8",
				" 9",
				"10",
				"20",
				"30",
				"40",
				"50",
				"60",
				"100",
				"120"});
			this.tsCbxSpeed.MaxDropDownItems = 10;
			this.tsCbxSpeed.Name = "tsCbxSpeed";
			this.tsCbxSpeed.Size = new Size(50, 23);
			this.tsCbxSpeed.SelectedIndexChanged += new EventHandler(this.tsCbxSpeed_SelectedIndexChanged);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new Size(6, 31);
			// 
			// tsBtnBack
			// 
			this.tsBtnBack.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsBtnBack.Image = ((Image)(resources.GetObject("tsBtnBack.Image")));
			this.tsBtnBack.ImageTransparentColor = Color.White;
			this.tsBtnBack.Name = "tsBtnBack";
			this.tsBtnBack.Size = new Size(23, 28);
			this.tsBtnBack.Text = "toolStripButton1";
			this.tsBtnBack.Click += new EventHandler(this.tsBtnBack_Click);
			// 
			// tsBtnPause
			// 
			this.tsBtnPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsBtnPause.Image = ((Image)(resources.GetObject("tsBtnPause.Image")));
			this.tsBtnPause.ImageTransparentColor = Color.White;
			this.tsBtnPause.Name = "tsBtnPause";
			this.tsBtnPause.Size = new Size(23, 28);
			this.tsBtnPause.Text = "toolStripButton2";
			this.tsBtnPause.Click += new EventHandler(this.tsBtnPause_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new Size(6, 31);
			// 
			// tsBtnForward
			// 
			this.tsBtnForward.DisplayStyle = ToolStripItemDisplayStyle.Image;
			this.tsBtnForward.Image = ((Image)(resources.GetObject("tsBtnForward.Image")));
			this.tsBtnForward.ImageTransparentColor = Color.White;
			this.tsBtnForward.Name = "tsBtnForward";
			this.tsBtnForward.Size = new Size(23, 28);
			this.tsBtnForward.Text = "toolStripButton3";
			this.tsBtnForward.Click += new EventHandler(this.tsBtnForward_Click);
			// 
			// toolStripLabel3
			// 
			this.toolStripLabel3.Font = new Font("MS UI Gothic", 11F, FontStyle.Bold);
			this.toolStripLabel3.Name = "toolStripLabel3";
			this.toolStripLabel3.Size = new Size(48, 28);
			this.toolStripLabel3.Text = "開始：";
			// 
			// tsCbxPosition
			// 
			this.tsCbxPosition.AutoSize = false;
			this.tsCbxPosition.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold);
			this.tsCbxPosition.Items.AddRange(new object[] {
				"スライダ指定",
				"最初から",
				"最後から",
				"時刻指定"});
			this.tsCbxPosition.Name = "tsCbxPosition";
			this.tsCbxPosition.Size = new Size(100, 23);
			this.tsCbxPosition.SelectedIndexChanged += new EventHandler(this.tsCbxPosition_SelectedIndexChanged);
			// 
			// tsPlay
			// 
			this.tsPlay.AutoSize = false;
			this.tsPlay.Items.AddRange(new ToolStripItem[] {
				this.toolStripLabel1,
				this.tsCbxSpeed,
				this.toolStripSeparator1,
				this.tsBtnBack,
				this.tsBtnPause,
				this.toolStripSeparator2,
				this.tsBtnForward,
				this.toolStripLabel3,
				this.tsCbxPosition,
				this.lblStatus,
				this.lblTime});
			this.tsPlay.Location = new Point(0, 24);
			this.tsPlay.Name = "tsPlay";
			this.tsPlay.Size = new Size(782, 31);
			this.tsPlay.TabIndex = 163;
			this.tsPlay.Text = "toolStrip1";
			// 
			// lblStatus
			// 
			this.lblStatus.AutoSize = false;
			this.lblStatus.BackColor = Color.DimGray;
			this.lblStatus.Font = new Font("MS UI Gothic", 11.25F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
			this.lblStatus.ForeColor = Color.White;
			this.lblStatus.Name = "lblStatus";
			this.lblStatus.ReadOnly = true;
			this.lblStatus.Size = new Size(110, 30);
			this.lblStatus.Text = "--------";
			this.lblStatus.TextBoxTextAlign = HorizontalAlignment.Center;
			// 
			// lblTime
			// 
			this.lblTime.AutoSize = false;
			this.lblTime.BackColor = Color.LightPink;
			this.lblTime.Font = new Font("MS UI Gothic", 18F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(128)));
			this.lblTime.ForeColor = Color.Crimson;
			this.lblTime.Name = "lblTime";
			this.lblTime.ReadOnly = true;
			this.lblTime.Size = new Size(100, 30);
			this.lblTime.TextBoxTextAlign = HorizontalAlignment.Right;
			// 
			// formMain
			// 
			this.AutoScaleDimensions = new SizeF(6F, 12F);
			this.AutoScaleMode = AutoScaleMode.Font;
			this.ClientSize = new Size(782, 455);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.tsPlay);
			this.Controls.Add(this.msMain);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.msMain;
			this.Name = "formMain";
			this.StartPosition = FormStartPosition.Manual;
			this.Text = "Board Data Player Ver.2.10";
			this.Load += new EventHandler(this.formMain_Load);
			this.Scroll += new ScrollEventHandler(this.formMain_Scroll);
			this.FormClosed += new FormClosedEventHandler(this.formMain_FormClosed);
			this.msMain.ResumeLayout(false);
			this.msMain.PerformLayout();
			((ISupportInitialize)(this.tbrPos)).EndInit();
			this.panel1.ResumeLayout(false);
			this.tsPlay.ResumeLayout(false);
			this.tsPlay.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion
	}
}
