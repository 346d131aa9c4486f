/*
 * Checks the parts the jobs rest on, without the main window: play's reading of a log and its time
 * positions, tands building trades from price, volume and time items, comm's live path, and the
 * condition classes chkFactor and chkExpress. Trades feeds items to a fresh analyser and returns
 * its stored rows, and Trade makes the three items of one trade at one tick.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DdeCnt;
using talveno.data;
using Xunit;

namespace talveno.Tests
{
	/// <summary>
	/// The rules the jobs rest on: log playback, trades from the items, and the condition alert.
	/// </summary>
	public class RuleTests
	{
		static List<tandsData> Trades(string unit, int value, params LogData[] log)
		{
			tands ts = new tands(unit, value);
			foreach (LogData l in log)
				ts.Check(l);
			return ts.TrgList;
		}

		static LogData[] Trade(int tick, string price, string volume, string time)
		{
			return new[] { Ui.L("現在値", price, tick), Ui.L("出来高", volume, tick), Ui.L("現在値詳細時刻", time, tick) };
		}

		[Fact]
		public void PlayReadsStartNameAndUnitAndSearchesTime()
		{
			// The sample session is 8306.T named テスト銘柄 with a unit of 100 shares; before any
			// search GetTime shows --:--, and a search for 8:22 lands on item 7.
			play p = new play(Ui.Session());
			Assert.Equal("テスト銘柄", p.Name);
			Assert.Equal("8306.T", p.Topic);
			Assert.Equal(100, p.UnitStock);
			Assert.Equal("--:--", p.GetTime());
			Assert.True(p.SearchTime("8:22"));
			Assert.Equal(7, p.Idx);
			Assert.Equal("08:22", p.GetTime());
			// A time outside the log and text that isn't a time both return false.
			Assert.False(p.SearchTime("9:00"));
			Assert.False(p.SearchTime("no time"));
			// A log with no name item and an unreadable unit gives a fixed message as the name and
			// a unit of 1.
			play unnamed = new play(new List<LogData> { Ui.L("単位株数", "x", 0) });
			Assert.Equal("ログに銘柄名称がありません", unnamed.Name);
			Assert.Equal(1, unnamed.UnitStock);
		}

		[Fact]
		public void PlayPutsItemsWhenPlayTimeReachesThemForwardAndBack()
		{
			using (formBoard b = new formBoard(Ui.Session()))
			{
				play p = b.play;
				// At rate 60, CurTick 1000 leaves nothing due, while 2000 makes items due, and
				// Update puts them one by one until Idx reaches 7.
				p.SearchTime("8:20");
				p.PlayRate = 60;
				p.CurTick = 1000;
				Assert.False(p.PutOk);
				p.CurTick = 2000;
				Assert.True(p.PutOk);
				while (p.PutOk)
					p.Update(b);
				Assert.Equal(7, p.Idx);
				// One more second plays to the end, Idx -1, and the next Update shows 終了.
				p.CurTick = 3000;
				while (p.PutOk)
					p.Update(b);
				Assert.Equal(-1, p.Idx);
				p.Update(b);
				Assert.Equal("終了", Ui.Get<Label>(b, "lblTime").Text);
				// Back from the end sets Idx to 16, and rewinding from 8:23 over 1750 ms of ticks
				// stops at item 11.
				p.Back();
				Assert.Equal(16, p.Idx);
				p.SearchTime("8:23");
				p.CurTick = 4000;
				p.CurTick = 5750;
				while (p.PutOk)
					p.Update(b);
				Assert.Equal(11, p.Idx);
				Assert.Equal(3, p.AnaTandS("回", 1).Count);
			}
			play q = new play(Ui.Session());
			q.PlayEndTime = (8 * 3600 + 21 * 60 + 30) * 1000;	// 8:21:30; the log ends at 8:21:20
			// Starting from the end time rather than the last item: at rate 1 the 10 seconds
			// between them are covered only by the 10000 ms from CurTick 1000 to 11000.
			q.FromEnd();
			q.Back();
			q.PlayRate = 1;
			q.CurTick = 1000;
			Assert.False(q.PutOk);
			q.CurTick = 11000;
			Assert.True(q.PutOk);
		}

		[Fact]
		public void TradeIsStoredOnceAllThreeItemsArrive()
		{
			// Two trades: the first takes the whole volume 1000 and has no speed, and the second
			// has volume 1500 − 1000 = 500, VWAP (500 × 1000 + 510 × 500) / 1500 = 503.33 and
			// volume speed 500 over 2 s = 250.
			List<tandsData> rows = Trades("回", 1,
				Trade(0, "500", "1000", "09:00:00").Concat(Trade(2000, "510", "1500", "09:00:02")).ToArray());
			Assert.Equal(2, rows.Count);
			Assert.Equal(1000, rows[0].dvol);
			Assert.Equal(500, rows[0].vwap);
			Assert.False(rows[0].pvelFlg);
			Assert.Equal(500, rows[1].dvol);
			Assert.Equal(503.33, rows[1].vwap, 2);
			Assert.Equal(0.5, rows[1].pvel);
			Assert.Equal(250, rows[1].vvel);
		}

		[Fact]
		public void SpeedByTimeLooksBackTheGivenSeconds()
		{
			// Looking back 3 seconds, the trade at tick 2000 has none to compare with, while the
			// one at 4000 compares with tick 0: (2500 − 1000) / 4 s = 375.
			List<tandsData> rows = Trades("秒", 3,
				Trade(0, "500", "1000", "09:00:00").Concat(Trade(2000, "510", "1500", "09:00:02")).Concat(Trade(4000, "520", "2500", "09:00:04")).ToArray());
			Assert.False(rows[1].pvelFlg);
			Assert.Equal(0.5, rows[2].pvel);
			Assert.Equal(375, rows[2].vvel);
		}

		[Fact]
		public void RepeatedItemOrSameVolumeOrNoTimeStoresNothing()
		{
			// A price repeated before any time item makes no trade, and a second set with
			// unchanged volume 1000 makes none.
			Assert.Empty(Trades("回", 1, Ui.L("現在値", "500", 0), Ui.L("出来高", "1000", 0), Ui.L("現在値", "510", 0)));
			Assert.Single(Trades("回", 1,
				Trade(0, "500", "1000", "09:00:00").Concat(Trade(1000, "510", "1000", "09:00:01")).ToArray()));
			// Volume 1200 with no price or time is closed by the next volume, and the row keeps
			// 1200 but takes tick 900, the tick of the item that closed it.
			List<tandsData> closed = Trades("回", 1,
				Trade(0, "500", "1000", "09:00:00").Concat(new[] { Ui.L("出来高", "1200", 500), Ui.L("出来高", "1300", 900) }).ToArray());
			Assert.Equal(2, closed.Count);
			Assert.Equal(1200, closed[1].vol);
			Assert.Equal(900, closed[1].tick);
		}

		[Fact]
		public void PartialTradeIsClosedAfterSeventySeconds()
		{
			// A lone volume change is closed by an item 70 s later, keeping its own tick 1000 and
			// the last known price 500 rather than the new 600.
			List<tandsData> rows = Trades("回", 1,
				Trade(0, "500", "1000", "09:00:00").Concat(new[] { Ui.L("出来高", "1200", 1000), Ui.L("現在値", "600", 71000) }).ToArray());
			Assert.Equal(2, rows.Count);
			Assert.Equal(1000, rows[1].tick);
			Assert.Equal(500, rows[1].pri);
			// Volume 1200 is closed by 1300, and 1300 in turn by the price 70.1 s later, again
			// with price 500, which gives three rows.
			List<tandsData> reopened = Trades("回", 1, Trade(0, "500", "1000", "09:00:00").Concat(new[] {
				Ui.L("出来高", "1200", 500), Ui.L("出来高", "1300", 900), Ui.L("現在値", "600", 71000), Ui.L("現在値詳細時刻", "09:01:11", 71000) }).ToArray());
			Assert.Equal(3, reopened.Count);
			Assert.Equal(500, reopened[2].pri);
		}

		[Fact]
		public void LiveTradesNeedNoSpeedUnit()
		{
			// ContentData has no tick, so comm stamps each item itself; the live analyser, made
			// without a speed unit, still raises both trades, and a replay with 回 1 gives the same
			// two.
			comm c = new comm();
			List<tandsData> rows = new List<tandsData>();
			c.RowData += (s, row) => rows.Add(row);
			foreach (LogData l in Trade(0, "500", "1000", "09:00:00").Concat(Trade(0, "510", "1500", "09:00:02")))
				c.Add(new ContentData(l.Service, l.Topic, l.Item, l.Data));
			Assert.Equal(2, rows.Count);
			Assert.Equal(2, c.AnaTandS("回", 1).Count);
		}

		/// <summary>
		/// Builds one condition row of combo boxes and a text box and wraps it in a chkFactor; a
		/// null logic passes no logic box, while an empty one selects the blank entry.
		/// </summary>
		class Factor
		{
			public ComboBox Logic = Combo("", "AND", "OR"), Left = Combo("", "a", "b"), Sign = Combo("", "＞", "≧", "＜", "≦"),
				Right = Combo("", "a", "b"), Ope = Combo("", "×", "÷", "＋", "－");
			public TextBox Val = new TextBox();
			public chkFactor F;

			static ComboBox Combo(params string[] items)
			{
				ComboBox c = new ComboBox();
				c.Items.AddRange(items);
				return c;
			}

			public Factor(string logic, string left, string sign, string right, string ope, string val)
			{
				// The chkFactor is made before the selections are set, so Interpret must read the
				// controls when it is called.
				F = new chkFactor("t", (logic == null) ? null : Logic, Left, Sign, Right, Ope, Val);
				Logic.SelectedItem = logic ?? "";
				Left.SelectedItem = left;
				Sign.SelectedItem = sign;
				Right.SelectedItem = right;
				Ope.SelectedItem = ope;
				Val.Text = val;
			}
		}

		/// <summary>
		/// A condition is whole with a left key, a sign and one right side: a number alone, a right
		/// key alone, or a right key with an operator and a number. A logic box that is given must
		/// be filled, and Left reads back empty when Interpret fails.
		/// </summary>
		[Theory]
		[InlineData(null, "a", "＞", "", "", "100", true)]
		[InlineData("AND", "a", "＞", "b", "", "", true)]
		[InlineData("OR", "a", "＞", "b", "×", "2", true)]
		[InlineData("", "a", "＞", "", "", "100", false)]
		[InlineData(null, "", "＞", "", "", "100", false)]
		[InlineData(null, "a", "", "", "", "100", false)]
		[InlineData(null, "a", "＞", "b", "", "100", false)]
		[InlineData(null, "a", "＞", "", "×", "100", false)]
		[InlineData(null, "a", "＞", "", "", "x", false)]
		[InlineData(null, "a", "＞", "", "", "", false)]
		[InlineData(null, "a", "＞", "b", "×", "", false)]
		public void FactorAcceptsOnlyWholeConditions(string logic, string left, string sign, string right, string ope, string val, bool ok)
		{
			chkFactor f = new Factor(logic, left, sign, right, ope, val).F;
			Assert.Equal(ok, f.Interpret());
			Assert.Equal(ok ? left : "", f.Left);
		}

		[Theory]
		[InlineData("AND", false)]
		[InlineData("OR", true)]
		public void ExpressJoinsFactorsThatNameTheKey(string logic, bool hit)
		{
			int hits = 0;
			chkExpress x = new chkExpress(new List<chkFactor> {
				new Factor(null, "a", "＞", "", "", "100").F, new Factor(logic, "b", "＜", "a", "", "").F });
			x.Hit += s => hits++;
			x.MonitorStart("1");
			x.SetValue("b", "500");
			x.SetValue("a", "150");
			Assert.Equal(hit ? 1 : 0, hits);
		}

		[Fact]
		public void ExpressHitsAfterTheCountAndStops()
		{
			int hits = 0;
			chkExpress x = new chkExpress(new List<chkFactor> { new Factor(null, "a", "≧", "b", "＋", "10").F });
			x.Hit += s => hits++;
			// SetValue is true for a named key with a number, and false for an unnamed key or for
			// text that isn't a number.
			Assert.True(x.SetValue("a", "50"));
			Assert.False(x.SetValue("l", "50"));
			Assert.False(x.SetValue("a", "many"));
			// Before MonitorStart no hits are counted; with count 2 the alert fires again after
			// further values, and after MonitorStop it fires no more.
			x.MonitorStart("2");
			x.SetValue("a", "10");
			x.SetValue("a", "5");
			x.SetValue("a", "10");
			Assert.Equal(1, hits);
			x.SetValue("a", "10");
			x.SetValue("a", "10");
			Assert.Equal(2, hits);
			x.MonitorStop();
			x.SetValue("a", "10");
			x.SetValue("a", "10");
			Assert.Equal(2, hits);
		}
	}
}
