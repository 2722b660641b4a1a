/*
 * Holds one HTML comment from the parsed tree, keeping its text and the container it was found in,
 * and turns it into an XML comment.
 */
namespace GarraRen.Parsing.Raw
{
	using System.Diagnostics;
	using System.Xml.Linq;

	[DebuggerDisplay("Comment: {text}")]
	public sealed class HComment : HElement
	{
		readonly string text;
		readonly HContainer owner;

		public HComment(HContainer owner, string text)
		{
			this.owner = owner;
			this.text = text;
		}

		public override HContainer Owner
		{
			get { return owner; }
		}

		public string Text
		{
			get { return text; }
		}

		public override XObject ToXml()
		{
			return new XComment(text);
		}
	}
}
