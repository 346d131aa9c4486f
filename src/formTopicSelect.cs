/*
 * Asks for a stock code; OK copies the text as typed, untrimmed and unchecked, into inName and
 * closes, while Cancel leaves inName empty.
 */
using System;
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
			tbxName.SetBounds(12, 32, 180, 19);
			dlgUtil.Init(this, "楽天RSS接続", 204, 60, new EventHandler(ok_Click),
				dlgUtil.Label("銘柄コード（例 8306.T）", 12, 12, 180), tbxName);
		}

		private void ok_Click(object sender, EventArgs e)
		{
			inName = tbxName.Text;
			DialogResult = DialogResult.OK;
		}
	}
}
