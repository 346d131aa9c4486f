/*
 * Keeps the registration state under a per-user registry key: a confirmed flag saved as bool text,
 * and a password string.
 */
using Microsoft.Win32;

namespace talveno
{
	/// <summary>
	/// 登録状態（ユーザーのレジストリ）
	/// </summary>
	public class UserRegKey
	{
		private const string KEY = @"Software\talveno";

		public bool confirmed = false;
		public string cmpassword = "";

		public UserRegKey()
		{
			RegistryKey key = Registry.CurrentUser.OpenSubKey(KEY);
			if (key == null)
				return;
			// Text other than True or False makes TryParse leave confirmed false.
			bool.TryParse((string)key.GetValue("confirmed", "False"), out confirmed);
			cmpassword = (string)key.GetValue("cmpassword", "");
			key.Close();
		}

		public void WriteRegKey()
		{
			RegistryKey key = Registry.CurrentUser.CreateSubKey(KEY);
			key.SetValue("confirmed", confirmed.ToString());
			key.SetValue("cmpassword", cmpassword);
			key.Close();
		}
	}
}
