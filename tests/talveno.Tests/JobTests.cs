/*
 * Drives the program through formMain the way its menu, toolbar and dialogs do, reading private
 * fields and calling private handlers through the Ui helpers. Log tests write sample sessions to
 * files and load them, and live tests point DDECNT_SERVER_DIR at a folder of topic files, then
 * rewrite a file to change the server's values. Ui.Load and Ui.Modal give back the messages the
 * program shows, which the tests match, and Ui.Run is handed the condition a test waits for while
 * the message loop runs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DdeCnt;
using Xunit;

namespace talveno.Tests
{
	/// <summary>
	/// One test a job of the program, through formMain as the menu and toolbar call it.
	/// </summary>
	public class JobTests
	{
		static formBoard Board(formMain m)
		{
			// lstChild holds the boards on show, so after a page change its first entry is the
			// first board of that page.
			return Ui.Get<List<formBoard>>(m, "lstChild")[0];
		}

		static string Label(formBoard b, string item)
		{
			// Reads a board label by feed item name through the private map, the way Update finds
			// it.
			return Ui.Get<Dictionary<string, formHosoku.lblDef>>(b, "dicBrdLabel")[item].lbl.Text;
		}

		static string Time(formMain m)
		{
			// The main window's time box, which differs from the board's own lblTime label.
			return Ui.Get<ToolStripTextBox>(m, "lblTime").Text;
		}

		[Fact]
		public void StartShowsMenuToolbarAndResources()
		{
			using (formMain m = Ui.Main())
			{
				MenuStrip menu = Ui.Get<MenuStrip>(m, "msMain");
				// Only items with Available set count, so hidden entries are left out of the
				// expected four.
				Assert.Equal(new[] { "ログファイル", "楽天RSS接続", "全銘柄クリア", "購入・登録" },
					menu.Items.Cast<ToolStripItem>().Where(i => i.Available).Select(i => i.Text));
				Assert.NotNull(Ui.Get<ToolStripButton>(m, "tsBtnForward").Image);
				Assert.NotNull(m.Icon);
				Assert.Equal("8:20 00", Time(m));
			}
		}

		[Fact]
		public void LogsMakeOneBoardEachTenToAPage()
		{
			// Eleven logs, the last one of another code: ten fill the first page and the eleventh
			// goes to a second page reached through btnP2.
			string[] files = Enumerable.Range(0, 11).Select(i => Ui.Write("p" + i + ".bin", Ui.Session(i == 10 ? "3632.T" : "8306.T"))).ToArray();
			File.Delete("test.xml");
			Directory.CreateDirectory("test.xml");	// the program's own copy of a log can't be written
			try
			{
				using (formMain m = Ui.Main())
				{
					// Loading must still give no messages and ten boards though that write fails.
					Assert.Empty(Ui.Load(m, files));
					Assert.Equal(10, m.MdiChildren.Length);
					Assert.Equal("8306.T テスト銘柄", Board(m).Text);
					Assert.True(Ui.Get<Button>(m, "btnP2").Visible);
					Ui.Load(m);
					Ui.Click(m, "btnP2_Click");
					Assert.Equal("3632.T テスト銘柄", Board(m).Text);
					Board(m).Close();
					// After the page-two board closes, the display list holds just the ten 8306.T
					// files, in load order.
					Assert.Equal(files.Take(10), Ui.Get<List<DispStruct>>(m, "lstDisp").Select(d => d.logfile));
				}
			}
			finally
			{
				Directory.Delete("test.xml");
			}
		}

		[Fact]
		public void LogErrorsAreSaidAndMakeNoBoard()
		{
			// Four failures, each said once and none leaving a board: a file that isn't a log, a
			// file that doesn't exist, a log with no items, and a code the trial version won't
			// play.
			string bad = Path.Combine(Ui.Dir, "bad.bin");
			File.WriteAllText(bad, "no log");
			string empty = Ui.Write("empty.bin", new List<LogData>());
			string other = Ui.Write("other.bin", Ui.Session("7203.T"));
			using (formMain m = Ui.Main())
			{
				Assert.EndsWith("は再生できるログファイルではありません。", Ui.Load(m, bad).Single());
				// A missing file gets the same message as an unreadable one.
				Assert.EndsWith("は再生できるログファイルではありません。", Ui.Load(m, Path.Combine(Ui.Dir, "moved.bin")).Single());
				Assert.EndsWith("はデータがありません。", Ui.Load(m, empty).Single());
				Assert.StartsWith("お試し版で再生できるのは", Ui.Load(m, other).Single());
				Assert.Empty(m.MdiChildren);
			}
		}

		[Fact]
		public void PlayForwardToTheEndThenBack()
		{
			using (formMain m = Ui.Main())
			{
				Ui.Load(m, Ui.Write("play.bin", Ui.Session()));
				formBoard b = Board(m);
				ToolStripComboBox speed = Ui.Get<ToolStripComboBox>(m, "tsCbxSpeed");
				// Speed index 16 is ×120, as the status text checked below shows.
				speed.SelectedIndex = 16;
				Ui.Click(m, "tsBtnForward_Click");
				// Emptying the speed text mid-play and forcing a timer tick must not stop
				// playback: the board still reaches price 520 and then 終了.
				speed.Text = "";	// a new speed being typed while it plays
				Ui.Click(m, "tmrPlay_Tick");
				Ui.Run(() => Label(b, "現在値") == "520");
				Assert.Equal("521", Label(b, "最良売気配値１"));
				Ui.Run(() => Ui.Get<Label>(b, "lblTime").Text == "終了");
				Assert.Equal("終了", Ui.Get<Label>(b, "lblTime").Text);
				Ui.Click(m, "tsBtnPause_Click");
				Assert.False(Ui.Get<Timer>(m, "tmrPlay").Enabled);
				// With an unreadable speed, Back leaves the timer stopped.
				speed.Text = "x";
				Ui.Click(m, "tsBtnBack_Click");
				Assert.False(Ui.Get<Timer>(m, "tmrPlay").Enabled);
				speed.SelectedIndex = 16;
				// With ×120 again, rewinding from 8:23 runs the board back until the price reads
				// 500.
				m.PlayTimeSet(8, 23);
				Ui.Click(m, "tsBtnBack_Click");
				Assert.Equal("×120 巻戻中", Ui.Get<ToolStripTextBox>(m, "lblStatus").Text);
				Ui.Run(() => Label(b, "現在値") == "500");
				Assert.Equal("500", Label(b, "現在値"));
			}
		}

		[Fact]
		public void StartPositionMovesSliderAndTime()
		{
			using (formMain m = Ui.Main())
			{
				Ui.Load(m, Ui.Write("pos.bin", Ui.Session()));
				ToolStripComboBox position = Ui.Get<ToolStripComboBox>(m, "tsCbxPosition");
				TrackBar slider = Ui.Get<TrackBar>(m, "tbrPos");
				// Position index 2 puts the time at 15:19 59 with the slider at its maximum, and
				// index 1 returns it to 8:20 00.
				position.SelectedIndex = 2;
				Assert.Equal("15:19 59", Time(m));
				Assert.Equal(slider.Maximum, slider.Value);
				position.SelectedIndex = 1;
				Assert.Equal("8:20 00", Time(m));
				position.SelectedIndex = 0;
				// With index 0, dragging the slider to 10 shows 8:21 01 in the time box and 08:21
				// from play itself.
				slider.Value = 10;
				Ui.Click(m, "tbrPos_Scroll");
				Assert.Equal("8:21 01", Time(m));
				Assert.Equal("08:21", Board(m).play.GetTime());
			}
		}

		[Fact]
		public void TimeDialogSetsThePosition()
		{
			using (formMain m = Ui.Main())
			{
				Ui.Load(m, Ui.Write("time.bin", Ui.Session()));
				// Index 3 opens the time dialog modally, so it is worked through Ui.Modal; 9:05 is
				// 45 minutes after the 8:20 start, so playIndex is 45 × 60000 milliseconds.
				Ui.Modal(() => Ui.Get<ToolStripComboBox>(m, "tsCbxPosition").SelectedIndex = 3, dlg =>
				{
					Ui.Get<NumericUpDown>(dlg, "nudHour").Value = 9;
					Ui.Get<NumericUpDown>(dlg, "nudMin").Value = 5;
					((Button)dlg.AcceptButton).PerformClick();
				});
				Assert.Equal("9:05 00", Time(m));
				Assert.Equal(45 * 60000, m.playIndex);
			}
		}

		[Fact]
		public void TimeAndSalesAndSupplementaryWindowsOfALog()
		{
			using (formMain m = Ui.Main())
			{
				Ui.Load(m, Ui.Write("ts.bin", Ui.Session()));
				formBoard b = Board(m);
				Ui.Click(b, "btnTandS_Click");
				Ui.Click(b, "btnHosoku_Click");
				DataGridView trades = Ui.Get<DataGridView>(Ui.Get<formTandS>(b, "frmTandS"), "dgvTandS");
				// Time-and-sales is filled from the whole log before any playback: three trades,
				// the first at 08:23:00 with VWAP 507.50.
				Assert.Equal(3, trades.Rows.Count);
				Assert.Equal("08:23:00", trades.Rows[0].Cells["time"].Value);
				Assert.Equal("507.50", trades.Rows[0].Cells["vwap"].Value);
				Ui.Get<ToolStripComboBox>(m, "tsCbxSpeed").SelectedIndex = 16;
				Ui.Click(m, "tsBtnForward_Click");
				DataGridView info = Ui.Get<DataGridView>(Ui.Get<formHosoku>(b, "frmHosoku"), "dgvBrdAdd");
				// The supplementary window's second row follows the current price and its first
				// row the play time.
				Ui.Run(() => "520".Equals(info.Rows[1].Cells["data"].Value));
				Assert.Equal("520", info.Rows[1].Cells["data"].Value);
				Assert.Equal("08:23", info.Rows[0].Cells["data"].Value);
				// Closing the board closes its child windows too, through formBoard_FormClosed.
				b.Close();
				Assert.True(Ui.Get<formTandS>(b, "frmTandS").IsDisposed);
			}
		}

		[Fact]
		public void LiveBoardFollowsTheQuoteServer()
		{
			string server = Path.Combine(Ui.Dir, "rss");
			Directory.CreateDirectory(server);
			string topic = Path.Combine(server, "8306.T.txt");
			// Price, volume and trade time are the three items that make one trade, and the name
			// item answers the connection probe.
			File.WriteAllLines(topic, new[] { "銘柄名称\t三菱ＵＦＪ", "現在値\t500", "出来高\t1000", "現在値詳細時刻\t09:00:00" });
			Environment.SetEnvironmentVariable("DDECNT_SERVER_DIR", server);
			using (formMain m = Ui.Main())
			{
				Ui.Modal(() => Ui.Click(m, "tsmiRrss_Click"), dlg =>
				{
					Ui.Get<TextBox>(dlg, "tbxName").Text = "8306.T";
					((Button)dlg.AcceptButton).PerformClick();
				});
				formBoard b = Board(m);
				Assert.True(b.isRssMode());
				Assert.Equal("8306.T 三菱ＵＦＪ", b.Text);
				Ui.Click(b, "btnTandS_Click");
				DataGridView trades = Ui.Get<DataGridView>(Ui.Get<formTandS>(b, "frmTandS"), "dgvTandS");
				Ui.Run(() => trades.Rows.Count == 1);
				// The rewrite changes all three trade items, giving a second trade listed first
				// with volume 1500 − 1000 = 500.
				File.WriteAllLines(topic, new[] { "銘柄名称\t三菱ＵＦＪ", "現在値\t510", "出来高\t1500", "現在値詳細時刻\t09:00:10" });
				Ui.Run(() => trades.Rows.Count == 2);
				Assert.Equal("510", Label(b, "現在値"));
				Assert.Equal("500", trades.Rows[0].Cells["volume"].Value);
				Assert.Equal(2, b.comm.AnaTandS("回", 1).Count);
				// The redraw reconnects the same code, which keeps comm's items and trades; the
				// values sent again repeat volume 1500, so no third trade appears and VWAP stays
				// (500 × 1000 + 510 × 500) / 1500 = 503.33.
				Ui.Call(m, "showPage", 0);	// a redraw, as adding another code does
				Ui.Run(() => "510".Equals(Label(b, "現在値")));
				Assert.Equal(2, trades.Rows.Count);
				Assert.Equal("503.33", trades.Rows[0].Cells["vwap"].Value);
				Assert.Equal(2, b.comm.AnaTandS("回", 1).Count);
			}
		}

		[Fact]
		public void LiveErrorsAreSaid()
		{
			Environment.SetEnvironmentVariable("DDECNT_SERVER_DIR", Path.Combine(Ui.Dir, "rss-empty"));
			Directory.CreateDirectory(Path.Combine(Ui.Dir, "rss-empty"));
			using (formMain m = Ui.Main())
			{
				Func<string, string> connect = code => Ui.Modal(() => Ui.Click(m, "tsmiRrss_Click"), dlg =>
				{
					Ui.Get<TextBox>(dlg, "tbxName").Text = code;
					((Button)dlg.AcceptButton).PerformClick();
				}).Single();
				// Three failures, each said and none making a board: a code the trial version
				// won't play, a code with no file on the server, and a server folder that doesn't
				// exist.
				Assert.StartsWith("お試し版で再生できるのは", connect("7203.T"));
				Assert.Contains("応答がありません", connect("3632.T"));
				Environment.SetEnvironmentVariable("DDECNT_SERVER_DIR", Path.Combine(Ui.Dir, "missing"));
				Assert.StartsWith("楽天RSSに接続できません", connect("8306.T"));
				Assert.Empty(m.MdiChildren);
				// A log still opens after the failed connections, so they leave the main window
				// usable.
				Assert.Empty(Ui.Load(m, Ui.Write("after.bin", Ui.Session())));
				Assert.Single(m.MdiChildren);
			}
		}

		[Fact]
		public void ClearClosesAllBoards()
		{
			using (formMain m = Ui.Main())
			{
				// Two logs of the same code still make two separate boards.
				Ui.Load(m, Ui.Write("c1.bin", Ui.Session()), Ui.Write("c2.bin", Ui.Session()));
				Assert.Equal(2, m.MdiChildren.Length);
				Ui.Click(m, "tsmiClear_Click");
				Assert.Empty(m.MdiChildren);
			}
		}

		[Fact]
		public void PurchaseIdAndAWrongPasswordKeepTheTrial()
		{
			string id = null;
			List<string> said;
			using (formMain m = Ui.Main())
			{
				// button5 fills RegTxtOut with an ID of PLAY plus eight hex digits; a wrong
				// password is said to be invalid and leaves the flag unconfirmed, yet the password
				// is still stored.
				said = Ui.Modal(() => Ui.Click(m, "toolStripMenuItem1_Click"), dlg =>
				{
					Ui.Click(dlg, "button5_Click");
					id = Ui.Get<TextBox>(dlg, "RegTxtOut").Text;
					Ui.Get<TextBox>(dlg, "cmpassword").Text = "wrong";
					Ui.Click(dlg, "registerpass_Click");
					dlg.Close();
				});
			}
			Assert.Matches(@"^ID\[PLAY[0-9A-F]{8}\]$", id);
			Assert.Equal("このパスワードは無効です．", said.Single());
			UserRegKey key = new UserRegKey();
			Assert.False(key.confirmed);
			Assert.Equal("wrong", key.cmpassword);
		}

		[Fact]
		public void StartWithdrawsARegistrationWhosePasswordNoLongerMatches()
		{
			// A confirmed flag saved with a password that doesn't match is cleared as soon as the
			// main window starts.
			UserRegKey key = new UserRegKey();
			key.confirmed = true;
			key.cmpassword = "stale";
			key.WriteRegKey();
			using (Ui.Main())
			{
				Assert.False(new UserRegKey().confirmed);
			}
		}

		[Fact]
		public void MailSettingsOpens()
		{
			string title = null;
			using (formMain m = Ui.Main())
			{
				// The mail handler opens the settings window modally; its title is read and it is
				// closed.
				Ui.Modal(() => Ui.Click(m, "tsmiMail_Click"), dlg => { title = dlg.Text; dlg.Close(); });
			}
			Assert.Equal("メール設定", title);
		}
	}
}
