namespace GarraRen.Parsing.Raw
{
	using System.Diagnostics;
	using System.Xml.Linq;

	[DebuggerDisplay("Attribute: {name}={value}")]
	public sealed class HAttribute
	{
		readonly string name;
		readonly string value;

		public HAttribute(string name, string value)
		{
			this.name = name;
			this.value = value;
		}

		public string Name
		{
			get { return name; }
		}

		public string Value
		{
			get { return value; }
		}

		public XAttribute ToXml()
		{
			return new XAttribute(name, value);
		}
	}
}
