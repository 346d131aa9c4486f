/*
 * Confirms the registration: OK sets the stored confirmed flag and closes with OK, while Cancel
 * writes nothing.
 */
using System;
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
			dlgUtil.Init(this, "登録", 284, 44, new EventHandler(ok_Click),
				dlgUtil.Label("この内容で登録します。よろしいですか？", 12, 12, 260));
		}

		private void ok_Click(object sender, EventArgs e)
		{
			// Loading the key first keeps the stored password when it is written back.
			UserRegKey regKey = new UserRegKey();
			regKey.confirmed = true;
			regKey.WriteRegKey();
			DialogResult = DialogResult.OK;
		}
	}
}
