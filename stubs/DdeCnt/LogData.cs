// Stand-in for the DDE client library's log record (namespace DdeCnt): one item as the quote
// server sent it, with Environment.TickCount at the time. The log files hold a List<LogData>
// written by XmlSerializer, so the properties are public and read/write.
namespace DdeCnt
{
	public class LogData
	{
		public string Service { get; set; }
		public string Topic { get; set; }
		public string Item { get; set; }
		public string Data { get; set; }
		public int Tick { get; set; }
	}
}
