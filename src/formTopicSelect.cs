using System;
using System.Drawing;
using System.Windows.Forms;

namespace talveno
{
	/// <summary>
	/// 楽天RSSで表示する銘柄コードの入力
	/// </summary>
	public class formTopicSelect : Form
	{
		public string inName = "";
		private TextBox tbxName = new TextBox();

		public formTopicSelect()
		{
			Label lbl = new Label();
			lbl.Text = "銘柄コード（例 8306.T）";
			lbl.SetBounds(12, 12, 180, 16);
			tbxName.SetBounds(12, 32, 180, 19);
			Button ok = new Button();
			ok.Text = "OK";
			ok.SetBounds(36, 60, 75, 25);
			ok.Click += new EventHandler(ok_Click);
			Button cancel = new Button();
			cancel.Text = "キャンセル";
			cancel.DialogResult = DialogResult.Cancel;
			cancel.SetBounds(117, 60, 75, 25);
			Controls.AddRange(new Control[] { lbl, tbxName, ok, cancel });
			AcceptButton = ok;
			CancelButton = cancel;
			ClientSize = new Size(204, 97);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			Text = "楽天RSS接続";
		}

		private void ok_Click(object sender, EventArgs e)
		{
			inName = tbxName.Text;
			DialogResult = DialogResult.OK;
		}
	}
}
