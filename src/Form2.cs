using System;
using System.Drawing;
using System.Windows.Forms;

namespace talveno
{
	/// <summary>
	/// 登録の確認。OKで登録を完了する
	/// </summary>
	public class Form2 : Form
	{
		public Form2()
		{
			Label lbl = new Label();
			lbl.Text = "この内容で登録します。よろしいですか？";
			lbl.SetBounds(12, 12, 260, 24);
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(116, 44, 75, 25);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = "キャンセル";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(197, 44, 75, 25);
			Controls.AddRange(new Control[] { lbl, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(284, 81);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = "登録";
		}

		private void ok_Click(object sender, EventArgs e)
		{
			UserRegKey regKey = new UserRegKey();
			regKey.confirmed = true;
			regKey.WriteRegKey();
			DialogResult = DialogResult.OK;
		}
	}
}
