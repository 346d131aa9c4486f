/*
 * Shows time-and-sales rows in a read-only four-column grid, newest at the top, each holding time,
 * price, volume and a VWAP cell coloured against the price. Data comes from the owning board form:
 * commTandS adds one record at a time, and tabTandSDgvSet loads a whole list from the board's log
 * playback or RSS source, using the speed-unit settings. Columns are created in the load handler,
 * and both methods look columns up by name, so neither should run before the form has loaded.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace talveno
{
    public partial class formTandS : Form
    {
        private talveno.data.dgvUtil dgvu = new talveno.data.dgvUtil();
        /// <summary>
        /// Owning board form; supplies the mode checks and the play and comm sources used by
        /// tabTandSDgvSet.
        /// </summary>
        private formBoard frmBrd;

        public formTandS(formBoard fb)
        {
            frmBrd = fb;
            InitializeComponent();
        }

        private void formTandS_Load(object sender, EventArgs e)
        {
            tabTandSInit();
        }

        public void commTandS(object sender, talveno.data.tandsData trgData)
        {
            int col;
            // Cells are looked up by column name, so the order of colD in tabTandSInit can change
            // without touching this code.
            DataGridViewRow newRow = dgvu.GetRow(dgvTandS.Columns.Count);

            col = dgvTandS.Columns["time"].Index;
            newRow.Cells[col].Value = trgData.time;

            col = dgvTandS.Columns["price"].Index;
            newRow.Cells[col].Value = trgData.pri.ToString("N0");

            col = dgvTandS.Columns["volume"].Index;
            newRow.Cells[col].Value = trgData.dvol.ToString("N0");

            col = dgvTandS.Columns["vwap"].Index;
            // When vwapFlg is set, the VWAP is shown to two decimals, blue when at or below the
            // traded price and red when above: price 1,000 with VWAP 998.50 is blue. Otherwise the
            // cell reads N/A in grey.
            if (trgData.vwapFlg)
            {
                if (trgData.vwap <= trgData.pri)
                {
                    newRow.Cells[col].Style.ForeColor = Color.Blue;
                }
                else
                {
                    newRow.Cells[col].Style.ForeColor = Color.Red;
                }
                newRow.Cells[col].Value = trgData.vwap.ToString("N2");
            }
            else
            { 
                newRow.Cells[col].Value = "N/A";
                newRow.Cells[col].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                newRow.Cells[col].Style.ForeColor = Color.Gray;
            }
            // Inserting at index 0 keeps the newest record at the top.
            dgvTandS.Rows.Insert(0, newRow);
        }

        private void tabTandSInit()
        {
            talveno.data.dgvColDef[] colD = new talveno.data.dgvColDef[]{
                new talveno.data.dgvColDef("時刻","time",true,false,false,'C',56),
                new talveno.data.dgvColDef("約定値\r\n( o )","price",true,false,false,'R',68),
                new talveno.data.dgvColDef("約出来\r\n( p )","volume",true,false,false,'R',68),
                new talveno.data.dgvColDef("vwap","vwap",true,false,false,'R',68)
            };
            dgvu.Init(dgvTandS, colD);

            // The grid is filled from a list only in log mode; otherwise it starts empty, and rows
            // arrive only through commTandS.
            if (isLogMode())
            {
                tabTandSDgvSet();
            }
        }

        private void tabTandSDgvSet()
        {
            List<data.tandsData> alstTandS;
            if (isLogMode())
            {
                // Passes the unit label text and the speed-unit box value; int.Parse throws if the
                // box does not hold a whole number, and the default text gives 10.
                alstTandS = frmBrd.play.AnaTandS(lblUnit.Text, int.Parse(tbxSpeedUnit.Text));
            }
            else if (frmBrd.isRssMode())
            {
                alstTandS = frmBrd.comm.AnaTandS(lblUnit.Text, int.Parse(tbxSpeedUnit.Text));
            }
            else
            {
                // In neither log nor RSS mode, the grid is left unchanged.
                return;
            }
            DataGridViewRow newRow;
            int col;
            foreach (data.tandsData tr in alstTandS)
            {
                newRow = dgvu.GetRow(dgvTandS.Columns.Count);
                col = dgvTandS.Columns["time"].Index;
                newRow.Cells[col].Value = tr.time;
                col = dgvTandS.Columns["price"].Index;
                newRow.Cells[col].Value = tr.pri.ToString("N0");
                col = dgvTandS.Columns["volume"].Index;
                newRow.Cells[col].Value = tr.dvol.ToString("N0");
                col = dgvTandS.Columns["vwap"].Index;
                if (tr.vwapFlg)
                {
                    if (tr.vwap <= tr.pri)
                    {
                        newRow.Cells[col].Style.ForeColor = Color.Blue;
                    }
                    else
                    {
                        newRow.Cells[col].Style.ForeColor = Color.Red;
                    }
                    newRow.Cells[col].Value = tr.vwap.ToString("N2");
                }
                else
                {
                    newRow.Cells[col].Value = "N/A";
                    newRow.Cells[col].Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
                    newRow.Cells[col].Style.ForeColor = Color.Gray;
                }
                // Each record is inserted at the top, so the list's last element ends up in the
                // first grid row.
                dgvTandS.Rows.Insert(0, newRow);
            }
        }


        /// <summary>
        /// Delegates to the board form, so a mode change there takes effect on the next call.
        /// </summary>
        private bool isLogMode()
        {
            return frmBrd.isLogMode();
        }

    }
}
