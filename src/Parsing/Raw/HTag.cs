/*
 * An element node holding a tag name, attributes and children, with an owner fixed at
 * construction; it converts to an XML element that carries its attributes and children.
 */
namespace GarraRen.Parsing.Raw
{
	using System.Diagnostics;
	using System.Xml.Linq;

	[DebuggerDisplay("Element: {tag}; Children: {children.Count}; Attributes: {attributes.Count}")]
	public sealed class HTag : HContainer
	{
		readonly HAttributeCollection attributes;
		readonly string tag;
		readonly HContainer owner;

		public HTag(HContainer owner, string tag)
		{
			this.tag = tag;
			this.owner = owner;
			attributes = new HAttributeCollection();
		}

		public override HContainer Owner
		{
			get { return owner; }
		}

		public string Tag
		{
			get { return tag; }
		}

		public HAttributeCollection Attributes
		{
			get { return attributes; }
		}

		public override XObject ToXml()
		{
			// The tag name must be a valid XML name, or XName.Get throws.
			return new XElement(XName.Get(tag), Attributes.ToXml(), Children.ToXml());
		}
	}
}
