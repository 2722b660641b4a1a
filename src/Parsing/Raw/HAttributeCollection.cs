namespace GarraRen.Parsing.Raw
{
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;

	public sealed class HAttributeCollection
	{
		readonly List<HAttribute> attributes;

		public HAttributeCollection()
		{
			attributes = new List<HAttribute>();
		}

		public int Count
		{
			get { return attributes.Count; }
		}

		/// <summary>
		/// Value of the attribute with the given name, null when there is none.
		/// </summary>
		public string this[string name]
		{
			get { return attributes.Where(x => x.Name == name).Select(x => x.Value).FirstOrDefault(); }
		}

		public void Add(HAttribute attribute)
		{
			attributes.Add(attribute);
		}

		public bool Any(System.Predicate<HAttribute> predicate)
		{
			return attributes.Exists(predicate);
		}

		public IEnumerable<XAttribute> ToXml()
		{
			return attributes.Select(x => x.ToXml());
		}
	}
}
