/*
 * Applies a fixed look to WinForms DataGridView controls and builds their text columns from
 * dgvColDef definitions. Init runs first on a grid: it styles the grid, hooks a pre-paint handler
 * that hides focus and the current cell, and adds one text box column per definition. GetRow then
 * makes blank rows for the grid, and Clear empties it.
 */
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

namespace talveno.data {
    public class dgvUtil {

        public dgvUtil() { }

        /// <summary>
        /// Columns are appended in trgCol order; a second call on the same grid appends another set
        /// and attaches the paint handler again.
        /// </summary>
        public void Init(
            DataGridView trgDgv,
            dgvColDef[] trgCol) {

            trgDgv.AllowUserToAddRows = false;
            trgDgv.AllowUserToDeleteRows = false;
            trgDgv.AllowUserToResizeRows = false;
            trgDgv.RowHeadersVisible = false;
            trgDgv.RowTemplate.Height = 16;
            trgDgv.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            trgDgv.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.DarkBlue;
            trgDgv.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
            trgDgv.ScrollBars = ScrollBars.Vertical;
            trgDgv.MultiSelect = true;
            trgDgv.GridColor = Color.CadetBlue;
            trgDgv.BorderStyle = BorderStyle.Fixed3D;
            trgDgv.CellBorderStyle = DataGridViewCellBorderStyle.Sunken;
            trgDgv.AlternatingRowsDefaultCellStyle.BackColor = Color.LightBlue;
            trgDgv.CurrentCell = null;

            trgDgv.RowPrePaint += new DataGridViewRowPrePaintEventHandler(noFocus_RowPrePaint);

            foreach (dgvColDef temp in trgCol) {

                DataGridViewColumn temp2 = new DataGridViewColumn();
                temp2.HeaderText = temp.HeaderText;
                temp2.Name = temp.Name;
                temp2.ReadOnly = temp.ReadOnly;
                temp2.Resizable = temp.Resizable;
                temp2.SortMode = temp.SortMode;
                temp2.Width = temp.Width;
                temp2.DefaultCellStyle.Alignment = temp.Alignment;
                // A bare DataGridViewColumn has no cell template, and the grid refuses to add rows
                // while any column lacks one, so each column gets a text box cell.
                temp2.CellTemplate = new DataGridViewTextBoxCell();

                trgDgv.Columns.Add(temp2);
            }
        }

        /// <summary>
        /// Builds a detached row of colNum empty text cells, e.g. 3 gives three cells; zero or less
        /// gives a row with none. The caller adds it to a grid whose column count matches.
        /// </summary>
        public DataGridViewRow GetRow(int colNum) {

            DataGridViewRow returnRow = new DataGridViewRow();
            for(int i = 0; i < colNum; i++){
                DataGridViewTextBoxCell temp = new DataGridViewTextBoxCell();
                returnRow.Cells.Add(temp);
            }

            return returnRow;
        }

        public void Clear(DataGridView trgDgv) {

            // SelectAll fills SelectedRows with every row, so the loop removes all of them except
            // the placeholder new row.
            trgDgv.SelectAll();
            foreach (DataGridViewRow temp in trgDgv.SelectedRows) {
                if (temp.IsNewRow) {
                    continue;
                } else {
                    trgDgv.Rows.Remove(temp);
                }
            }

        }

        private void noFocus_RowPrePaint(
            object sender,
            DataGridViewRowPrePaintEventArgs e) {

            // Runs before each row paints, dropping the focus rectangle and clearing the current
            // cell so no cell ever shows as current, even after a click.
            e.PaintParts &= ~DataGridViewPaintParts.Focus;
            ((DataGridView)sender).CurrentCell = null;
        }
    }
}
