/*
 * Holds a text node of the parsed tree, its owning container and its value, and turns it into XML
 * text.
 */
namespace GarraRen.Parsing.Raw
{
	using System.Diagnostics;
	using System.Xml.Linq;

	[DebuggerDisplay("Text: {value}")]
	public sealed class HText : HElement
	{
		readonly string value;
		readonly HContainer owner;

		public HText(HContainer owner, string value)
		{
			this.value = value;
			this.owner = owner;
		}

		public override HContainer Owner
		{
			get { return owner; }
		}

		public string Value
		{
			get { return value; }
		}

		public override XObject ToXml()
		{
			return new XText(value);
		}
	}
}
