// Stand-in for the DDE client library's received item (namespace DdeCnt): service, topic,
// item name and the value as a string.
namespace DdeCnt
{
	public class ContentData
	{
		public string Service { get; private set; }
		public string Topic { get; private set; }
		public string Item { get; private set; }
		public string SData { get; private set; }

		public ContentData(string service, string topic, string item, string data)
		{
			Service = service;
			Topic = topic;
			Item = item;
			SData = data;
		}
	}
}
