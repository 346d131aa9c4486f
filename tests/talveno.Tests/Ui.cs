using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using DdeCnt;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace talveno.Tests
{
	/// <summary>
	/// Drives the program's forms as the menu and toolbar do, and writes small logs.
	/// </summary>
	static class Ui
	{
		const BindingFlags ALL = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;
		public static readonly string Dir = Path.Combine(Path.GetTempPath(), "talveno-tests-" + Guid.NewGuid().ToString("N"));

		static Ui()
		{
			Directory.CreateDirectory(Dir);
		}

		public static object Call(object o, string name, params object[] args)
		{
			return o.GetType().GetMethods(ALL).First(m => m.Name == name && m.GetParameters().Length == args.Length).Invoke(o, args);
		}

		public static void Click(object o, string handler)
		{
			Call(o, handler, o, EventArgs.Empty);
		}

		public static T Get<T>(object o, string field)
		{
			return (T)o.GetType().GetField(field, ALL).GetValue(o);
		}

		public static formMain Main()
		{
			formMain m = new formMain();
			m.Show();
			Application.DoEvents();
			return m;
		}

		/// <summary>
		/// Loads logs as tsmiLog_Click does once the file dialog has returned them.
		/// </summary>
		public static List<string> Load(formMain m, params string[] files)
		{
			return Modal(() =>
			{
				foreach (string f in files)
					Call(m, "addLogList", f);
				Call(m, "setPageButton");
				Call(m, "btnPageDisp", 1);
			});
		}

		/// <summary>
		/// Runs act; every modal dialog it opens goes to onDialog (once), message boxes are closed
		/// and their texts returned.
		/// </summary>
		public static List<string> Modal(Action act, Action<Form> onDialog = null)
		{
			List<string> texts = new List<string>();
			HashSet<Form> seen = new HashSet<Form>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += (s, e) =>
			{
				Form f = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal);
				if ((f == null) || !seen.Add(f))
					return;
				FieldInfo text = f.GetType().GetField("msgbox_text", ALL);
				if (text != null)
				{
					texts.Add((string)text.GetValue(f));
					f.Close();
				}
				else
					f.BeginInvoke(new Action(() => onDialog(f)));
			};
			timer.Start();
			try
			{
				act();
			}
			finally
			{
				timer.Dispose();
			}
			return texts;
		}

		public static void Run(Func<bool> until)
		{
			DateTime end = DateTime.Now.AddSeconds(10);
			while (!until() && (DateTime.Now < end))
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		public static LogData L(string item, string data, int tick)
		{
			LogData log = new LogData();
			log.Service = "RSS";
			log.Topic = "8306.T";
			log.Item = item;
			log.Data = data;
			log.Tick = tick;
			return log;
		}

		/// <summary>
		/// A short session from 8:21: three trades ten seconds apart and the first ask price.
		/// </summary>
		public static List<LogData> Session(string topic = "8306.T")
		{
			List<LogData> log = new List<LogData> { L("銘柄名称", "テスト銘柄", 0), L("単位株数", "100", 0) };
			for (int i = 0; i < 3; i++)
			{
				int tick = i * 10000;
				log.Add(L("更新時刻", "08:2" + (i + 1), tick));
				log.Add(L("現在値", (500 + i * 10).ToString(), tick));
				log.Add(L("出来高", (1000 + i * 500).ToString(), tick));
				log.Add(L("現在値詳細時刻", "08:2" + (i + 1) + ":00", tick));
				log.Add(L("最良売気配値１", (501 + i * 10) + ".00", tick));
			}
			log.ForEach(x => x.Topic = topic);
			return log;
		}

		/// <summary>
		/// Writes a log file as the program reads it: IV and key lengths, IV, key, then the
		/// DES-encrypted XmlSerializer form of the list.
		/// </summary>
		public static string Write(string name, List<LogData> log)
		{
			string path = Path.Combine(Dir, name);
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			using (FileStream fs = new FileStream(path, FileMode.Create))
			{
				BinaryWriter bw = new BinaryWriter(fs);
				bw.Write(des.IV.Length);
				bw.Write(des.Key.Length);
				bw.Write(des.IV);
				bw.Write(des.Key);
				bw.Flush();
				CryptoStream cs = new CryptoStream(fs, des.CreateEncryptor(), CryptoStreamMode.Write);
				new XmlSerializer(typeof(List<LogData>)).Serialize(cs, log);
				cs.FlushFinalBlock();
			}
			return path;
		}
	}
}
