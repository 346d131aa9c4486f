// Stand-in for the DDE client library and for the quote server ("RSS") it talks to, which is a
// Windows host program that can't be had here. The server is a folder named by the environment
// variable DDECNT_SERVER_DIR: one text file per topic (8306.T.txt), one "item<TAB>value" a line.
// Connecting fails when the folder is missing; a request returns the value in the file or null;
// while an advise runs, the topic's file is read again on a timer and each changed value is
// raised as DataRecv on the context given to the constructor (the UI thread).
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Timers;

namespace DdeCnt
{
	public class DdeClient
	{
		public delegate bool DataRecvDlg(object sender, ContentData trg);

		public event DataRecvDlg DataRecv;

		private string service;
		private string folder;
		private string topic;
		private Dictionary<string, string> last;
		private Timer timer = new Timer(300);

		public DdeClient(string service, ISynchronizeInvoke context)
		{
			this.service = service;
			timer.SynchronizingObject = context;
			timer.Elapsed += poll;
		}

		public bool Connect()
		{
			folder = System.Environment.GetEnvironmentVariable("DDECNT_SERVER_DIR");
			return (folder != null) && Directory.Exists(folder);
		}

		public string Request(string topic, string item)
		{
			string value;
			return read(topic).TryGetValue(item, out value) ? value : null;
		}

		/// <summary>
		/// Advises every item of the topic; the current values come as the first changes.
		/// </summary>
		public void StartAdvise(string topic)
		{
			this.topic = topic;
			last = new Dictionary<string, string>();
			timer.Start();
		}

		public void StopAdvise()
		{
			timer.Stop();
		}

		private Dictionary<string, string> read(string topic)
		{
			Dictionary<string, string> items = new Dictionary<string, string>();
			string path = Path.Combine(folder, topic + ".txt");
			if (File.Exists(path))
			{
				foreach (string line in File.ReadAllLines(path))
				{
					int tab = line.IndexOf('\t');
					if (tab > 0)
						items[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			}
			return items;
		}

		private void poll(object sender, ElapsedEventArgs e)
		{
			if (!timer.Enabled)
				return;	// a tick queued before StopAdvise
			Dictionary<string, string> now = read(topic);
			foreach (KeyValuePair<string, string> kv in now)
			{
				string old;
				if ((!last.TryGetValue(kv.Key, out old) || (old != kv.Value)) && (DataRecv != null))
					DataRecv(this, new ContentData(service, topic, kv.Key, kv.Value));
			}
			last = now;
		}
	}
}
