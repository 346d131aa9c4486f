/*
 * Shows a fixed list of supplementary quote items in a read-only two-column grid, and makes each
 * cell's text blink briefly when its value changes. On load, the item-to-row map is filled, one
 * grid row is created per item, and a 500 ms timer is started. Update writes an incoming value
 * into the matching row, or into a registered label, and resets that entry's blink counter to
 * zero. Each timer tick then toggles the data cell's text between black and red until the counter
 * reaches BLINK_COUNT. The blink dictionaries are the state shared between Update and the timer
 * handler.
 */
using DdeCnt;
using talveno.data;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace talveno
{
    public partial class formHosoku : Form
    {
        #region const
        const int WM_SYSCOMMAND = 0x112;
        const int SC_MOVE = 0xF010;

        /// <summary>
        /// Number of counted ticks before a blinking cell settles back to black; with the 500 ms
        /// interval set in Load, a cell changes colour on five ticks, about 2.5 seconds.
        /// </summary>
        const int BLINK_COUNT = 4;
        #endregion

        #region 変数群
        private talveno.data.dgvUtil dgvu = new talveno.data.dgvUtil();

        /// <summary>
        /// Item name to label with its colours; Update changes only labels registered here, and
        /// resets their entry in dicBrdBlink.
        /// </summary>
        private Dictionary<string, lblDef> dicBrdLabel = new Dictionary<string, lblDef>();
        private Dictionary<lblDef, int> dicBrdBlink = new Dictionary<lblDef, int>();

        /// <summary>
        /// Item name to grid row index, filled by brdAddItemEntry; Update uses it to find the row
        /// to write.
        /// </summary>
        private Dictionary<string, int> dicBrdAddItem = new Dictionary<string, int>();
        /// <summary>
        /// Grid row index to the number of ticks blinked so far; a row has an entry only while its
        /// data cell is blinking.
        /// </summary>
        private Dictionary<int, int> dicBrdAddBlink = new Dictionary<int, int>();

        #endregion

        #region 構造体
        // Panelやコントロールリストのデータ構造を定義
        public struct lblDef
        {
            /// <summary>
            /// Pairs a label with its normal colour nCol and its highlight colour hCol.
            /// </summary>
            public Label lbl;
            public Color nCol;
            public Color hCol;

            public lblDef(Label label, Color nColor, Color hColor)
            {
                lbl = label;
                nCol = nColor;
                hCol = hColor;
            }

        }
        #endregion

        #region クラス

        /// <summary>
        /// Holds a raw quantity in vol and that quantity in whole units in real, using integer
        /// division: setVol(1500, 100) gives real 15, and setVol(1550, 100) also gives 15.
        /// </summary>
        public class cnvUnitVal
        {
            public int vol;
            public int real;
            public cnvUnitVal()
            {
                vol = 0;
                real = 0;
            }
            /// <summary>
            /// A string that does not parse as an int is taken as 0, so real becomes 0; unit must
            /// be nonzero in either overload, since integer division by zero throws.
            /// </summary>
            public void setVol(string trgVol, int unit)
            {
                int bf;
                int.TryParse(trgVol, out bf);
                setVol(bf, unit);
            }
            public void setVol(int trgVol, int unit)
            {
                vol = trgVol;
                real = vol / unit;
            }
        }
        #endregion

        public formHosoku()
        {
            InitializeComponent();
        }

        private void formHosoku_Load(object sender, EventArgs e)
        {
            // A Windows Forms timer raises Tick on the UI thread, so blinkBrdAdd can change grid
            // styles directly.
            tmrBlink.Interval = 500;
            tmrBlink.Enabled = true;

            // 後から追加したデータはこっちで。
            tabBrdAddInit();
        }

        private void tmrBlink_Tick(object sender, EventArgs e)
        {
            blinkBrdAdd();
        }

        private void blinkBrdAdd()
        {
            // Iterates over a copy because the loop removes finished rows from dicBrdAddBlink, and
            // changing a Dictionary while enumerating it throws.
            Dictionary<int, int> tmpBlink = new Dictionary<int, int>(dicBrdAddBlink);
            if (tmpBlink.Count != 0)
            {
                DataGridViewCellStyle nSty, hSty, nStyL;
                foreach (int i in tmpBlink.Keys)
                {
                    // Blinkするコントロールを定義
                    nSty = dgvBrdAdd[dgvBrdAdd.Columns["data"].Index, i].Style;
                    // hSty and nStyL are copies of the cell's current style that differ only in
                    // text colour, so the toggle keeps alignment and other settings; nSty is the
                    // live style and is read only for its colour.
                    hSty = new DataGridViewCellStyle(dgvBrdAdd[dgvBrdAdd.Columns["data"].Index, i].Style);
                    hSty.ForeColor = Color.Black;
                    nStyL = new DataGridViewCellStyle(dgvBrdAdd[dgvBrdAdd.Columns["data"].Index, i].Style);
                    nStyL.ForeColor = Color.Red;
                    // Black turns red and any other colour turns black, so a cell with no colour
                    // set goes black on the first tick.
                    if (nSty.ForeColor.Equals(Color.Black))
                    {
                        dgvBrdAdd[dgvBrdAdd.Columns["data"].Index, i].Style = nStyL;
                    }
                    else
                    {
                        dgvBrdAdd[dgvBrdAdd.Columns["data"].Index, i].Style = hSty;
                    }
                    // Trace: Update sets the counter to 0; ticks that see counts 0 to 3 toggle and
                    // increment, and the tick that sees 4 toggles, forces black and drops the row,
                    // so the cell always ends black.
                    if (tmpBlink[i] >= BLINK_COUNT)
                    {
                        dgvBrdAdd[dgvBrdAdd.Columns["data"].Index, i].Style = hSty;
                        dicBrdAddBlink.Remove(i);
                    }
                    else
                    {
                        dicBrdAddBlink[i]++;
                    }
                }
            }
        }      

        #region 通信関数
        private bool dataRecv(object sender, ContentData trg)
        {
            // Only RSS content is passed to Update; any other service returns false without
            // touching the display.
            if (trg.Service.Equals("RSS"))
            {
                Update(trg);
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 補足情報タブ関数群

        private void tabBrdAddInit()
        {
            talveno.data.dgvColDef[] colD = new talveno.data.dgvColDef[]{
                new talveno.data.dgvColDef("項目名","item",true,false,false,'R',120),
                new talveno.data.dgvColDef("データ","data",true,false,false,'R',120),
            };
            // dgvu.Init sets up the grid with columns named item and data; all later code looks
            // columns up by these names.
            dgvu.Init(dgvBrdAdd, colD);
            DataGridViewRow newRow;

            int col;

            // The map must be filled before the loop. Rows are added in key enumeration order, and
            // Update addresses rows by the stored index, so this order has to match indices 0 to
            // 53.
            brdAddItemEntry();
            foreach (string str in dicBrdAddItem.Keys)
            {
                newRow = dgvu.GetRow(colD.Length);
                col = dgvBrdAdd.Columns["item"].Index;
                newRow.Cells[col].Value = str;
                col = dgvBrdAdd.Columns["data"].Index;
                newRow.Cells[col].Value = "";
                dgvBrdAdd.Rows.Add(newRow);
            }
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so this must run only once per form instance;
        /// in this class it is called only from the load path.
        /// </summary>
        private void brdAddItemEntry()
        {
            // 項目名と表示行の対応を格納しておくディクショナリ
            dicBrdAddItem.Add("更新時刻", 0);
            dicBrdAddItem.Add("現在値", 1);
            dicBrdAddItem.Add("現在値詳細時刻", 2);
            dicBrdAddItem.Add("出来高", 3);
            dicBrdAddItem.Add("前日比", 4);
            dicBrdAddItem.Add("先日比率", 5);
            dicBrdAddItem.Add("出来高加重平均", 6);
            dicBrdAddItem.Add("信用貸借区分", 7);
            dicBrdAddItem.Add("逆日歩", 8);
            dicBrdAddItem.Add("逆日歩更新日付", 9);
            dicBrdAddItem.Add("信用売残", 10);
            dicBrdAddItem.Add("信用売残前週比", 11);
            dicBrdAddItem.Add("信用買残", 12);
            dicBrdAddItem.Add("信用買残前週比", 13);
            dicBrdAddItem.Add("信用借率", 14);
            dicBrdAddItem.Add("証金コード", 15);
            dicBrdAddItem.Add("証金残更新日付", 16);
            dicBrdAddItem.Add("新規貸株", 17);
            dicBrdAddItem.Add("新規融資", 18);
            dicBrdAddItem.Add("返済貸株", 19);
            dicBrdAddItem.Add("返済融資", 20);
            dicBrdAddItem.Add("残高貸株", 21);
            dicBrdAddItem.Add("残高融資", 22);
            dicBrdAddItem.Add("残高差引", 23);
            dicBrdAddItem.Add("前日比貸株", 24);
            dicBrdAddItem.Add("前日比融資", 25);
            dicBrdAddItem.Add("前日比差引", 26);
            dicBrdAddItem.Add("回転日数", 27);
            dicBrdAddItem.Add("貸借倍率", 28);
            dicBrdAddItem.Add("売成行数量", 29);
            dicBrdAddItem.Add("買成行数量", 30);
            dicBrdAddItem.Add("売気配数量累計", 31);
            dicBrdAddItem.Add("買気配数量累計", 32);
            dicBrdAddItem.Add("基準値", 33);
            dicBrdAddItem.Add("基準値売気配数", 34);
            dicBrdAddItem.Add("基準値買気配数", 35);
            dicBrdAddItem.Add("基準値売気配件数", 36);
            dicBrdAddItem.Add("基準値買気配件数", 37);
            dicBrdAddItem.Add("単位株数", 38);
            dicBrdAddItem.Add("配当", 39);
            dicBrdAddItem.Add("配当落日", 40);
            dicBrdAddItem.Add("権利落日", 41);
            dicBrdAddItem.Add("ＰＥＲ", 42);
            dicBrdAddItem.Add("ＰＢＲ", 43);
            dicBrdAddItem.Add("当日基準値", 44);
            dicBrdAddItem.Add("翌日基準値", 45);
            dicBrdAddItem.Add("年初来高値", 46);
            dicBrdAddItem.Add("年初来安値", 47);
            dicBrdAddItem.Add("年初来高値日付", 48);
            dicBrdAddItem.Add("年初来安値日付", 49);
            dicBrdAddItem.Add("上場来高値", 50);
            dicBrdAddItem.Add("上場来安値", 51);
            dicBrdAddItem.Add("上場来高値日付", 52);
            dicBrdAddItem.Add("上場来安値日付", 53);
        }


        #endregion

        public void End()
        {
        }

        #region データ解析
        public void Update(ContentData trg)
        {
            if (dicBrdLabel.ContainsKey(trg.Item))
            {
                // Items whose name contains 気配値 are shown as integers with thousands separators:
                // "1234.00" loses ".00" and shows as "1,234"; text that still fails to parse, such
                // as "1234.50", shows as "0".
                if(trg.Item.Contains("気配値"))
                {
                    int iBfVal;
                    int.TryParse(trg.SData.Replace(".00", ""), out iBfVal);
                    dicBrdLabel[trg.Item].lbl.Text = iBfVal.ToString("N0");
                }
                else
                {
                    dicBrdLabel[trg.Item].lbl.Text = trg.SData;
                }
                // Marks the label as freshly changed by restarting its counter at 0.
                dicBrdBlink[dicBrdLabel[trg.Item]] = 0;
            }
            if (dicBrdAddItem.ContainsKey(trg.Item))
            {
                // The value is written as received, unformatted; resetting the counter restarts
                // the blink from zero even mid-blink, giving a full five ticks.
                dgvBrdAdd.Rows[dicBrdAddItem[trg.Item]].Cells[dgvBrdAdd.Columns["data"].Index].Value = trg.SData;
                dicBrdAddBlink[dicBrdAddItem[trg.Item]] = 0;
            }
        }

        #endregion

        private void playEnabler(bool trgSet)
        {

        }



    }
}
