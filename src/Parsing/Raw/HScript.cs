/*
 * Holds raw script content from the parsed HTML and writes it out as CDATA.
 */
namespace GarraRen.Parsing.Raw
{
	using System.Diagnostics;
	using System.Xml.Linq;

	[DebuggerDisplay("Script: {content}")]
	public sealed class HScript : HElement
	{
		readonly string content;
		readonly HContainer owner;

		public HScript(HContainer owner, string content)
		{
			this.owner = owner;
			this.content = content;
		}

		public override HContainer Owner
		{
			get { return owner; }
		}

		public string Content
		{
			get { return content; }
		}

		/// <summary>
		/// Each CR and LF splits separately, so "a\r\nb" gives "a", "" and "b".
		/// </summary>
		public string[] GetLines()
		{
			return content.Split('\r', '\n');
		}

		public override XObject ToXml()
		{
			return new XCData(content);
		}
	}
}
