using System;
using System.Drawing;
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
			owner = trgOwner;
			nudHour.Maximum = 23;
			nudHour.Value = 9;
			nudHour.SetBounds(12, 12, 50, 19);
			Label lblHour = new Label();
			lblHour.Text = "時";
			lblHour.SetBounds(64, 14, 20, 16);
			nudMin.Maximum = 59;
			nudMin.SetBounds(88, 12, 50, 19);
			Label lblMin = new Label();
			lblMin.Text = "分";
			lblMin.SetBounds(140, 14, 20, 16);
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(4, 44, 75, 25);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = "キャンセル";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(85, 44, 75, 25);
			Controls.AddRange(new Control[] { nudHour, lblHour, nudMin, lblMin, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(166, 81);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = "時刻指定";
		}

		private void ok_Click(object sender, EventArgs e)
		{
			owner.PlayTimeSet(nudHour.Value, nudMin.Value);
			DialogResult = DialogResult.OK;
		}
	}
}
