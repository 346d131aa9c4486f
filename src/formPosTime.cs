/*
 * Dialog for a start time: hour 0–23 starting at 9 and minute 0–59 starting at 0; OK passes both
 * to the owner's PlayTimeSet, then closes.
 */
using System;
using System.Windows.Forms;

namespace talveno
{
	/// <summary>
	/// 開始時刻（時・分）の指定
	/// </summary>
	public class formPosTime : Form
	{
		private formMain owner;
		private NumericUpDown nudHour = new NumericUpDown();
		private NumericUpDown nudMin = new NumericUpDown();

		public formPosTime(formMain trgOwner)
		{
			// The owner is kept so OK can move the main window's play time.
			owner = trgOwner;
			nudHour.Maximum = 23;
			nudHour.Value = 9;
			nudHour.SetBounds(12, 12, 50, 19);
			nudMin.Maximum = 59;
			nudMin.SetBounds(88, 12, 50, 19);
			dlgUtil.Init(this, "時刻指定", 166, 44, new EventHandler(ok_Click),
				nudHour, dlgUtil.Label("時", 64, 14, 20), nudMin, dlgUtil.Label("分", 140, 14, 20));
		}

		private void ok_Click(object sender, EventArgs e)
		{
			owner.PlayTimeSet(nudHour.Value, nudMin.Value);
			DialogResult = DialogResult.OK;
		}
	}
}
