/*
 * Root of a parsed tree: it has no owner, and its XML wraps all children in one document element.
 */
namespace GarraRen.Parsing.Raw
{
	using System.Xml.Linq;

	public sealed class HDocument : HContainer
	{
		public override HContainer Owner
		{
			get { return null; }
		}

		public override XObject ToXml()
		{
			return new XDocument(new XElement("document", children.ToXml()));
		}
	}
}
