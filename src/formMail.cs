/*
 * An empty window titled for mail settings, with no controls.
 */
using System.Windows.Forms;

namespace talveno
{
	/// <summary>
	/// メール設定（メニューは非表示。送信する処理はまだ無い）
	/// </summary>
	public class formMail : Form
	{
		public formMail()
		{
			Text = "メール設定";
		}
	}
}
