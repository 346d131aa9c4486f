// Stand-in for WMI (System.Management), which Mono has only as an assembly that throws
// NotImplementedException. It holds only what frmSet.getId calls. VolumeSerialNumber comes from
// this machine: the first eight hex digits of /etc/machine-id, upper case.
using System.IO;

namespace System.Management
{
	public class PropertyData
	{
		public string Name { get; private set; }
		public object Value { get; private set; }

		public PropertyData(string name, object value)
		{
			Name = name;
			Value = value;
		}
	}

	public class ManagementObject
	{
		public PropertyData[] Properties { get; private set; }

		public ManagementObject(string path)
		{
			string serial = File.ReadAllText("/etc/machine-id").Substring(0, 8).ToUpperInvariant();
			Properties = new PropertyData[] { new PropertyData("VolumeSerialNumber", serial) };
		}
	}
}
