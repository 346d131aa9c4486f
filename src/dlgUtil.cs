/*
 * Gives each small dialog its controls, then an OK and a Cancel button on one row at y, Enter and
 * Esc bindings, a fixed border and a client height that ends 37 pixels below the row's top.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace talveno
{
	/// <summary>
	/// 小さなダイアログの共通部分（OK／キャンセルボタンと枠）
	/// </summary>
	static class dlgUtil
	{
		public static void Init(Form dlg, string title, int width, int y, EventHandler ok, params Control[] ctls)
		{
			Button btnOk = new Button();
			btnOk.Text = "OK";
			// With width 284, OK starts at 122 and Cancel at 203, each 75 wide, leaving 6 pixels
			// between them and 6 at the right edge.
			btnOk.SetBounds(width - 162, y, 75, 25);
			btnOk.Click += ok;
			Button btnCancel = new Button();
			btnCancel.Text = "キャンセル";
			// Cancel closes the dialog through its DialogResult alone; OK only runs the caller's
			// handler, which must set DialogResult itself.
			btnCancel.DialogResult = DialogResult.Cancel;
			btnCancel.SetBounds(width - 81, y, 75, 25);
			dlg.Controls.AddRange(ctls);
			dlg.Controls.AddRange(new Control[] { btnOk, btnCancel });
			dlg.AcceptButton = btnOk;
			dlg.CancelButton = btnCancel;
			dlg.ClientSize = new Size(width, y + 37);
			dlg.FormBorderStyle = FormBorderStyle.FixedDialog;
			dlg.Text = title;
		}

		public static Label Label(string text, int x, int y, int width)
		{
			Label lbl = new Label();
			lbl.Text = text;
			lbl.SetBounds(x, y, width, 16);
			return lbl;
		}
	}
}
