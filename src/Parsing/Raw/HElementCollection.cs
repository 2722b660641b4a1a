namespace GarraRen.Parsing.Raw
{
	using System.Collections;
	using System.Collections.Generic;
	using System.Linq;
	using System.Xml.Linq;

	public sealed class HElementCollection : IEnumerable<HElement>
	{
		readonly List<HElement> elements;

		public HElementCollection()
		{
			elements = new List<HElement>();
		}

		public int Count
		{
			get { return elements.Count; }
		}

		public void Add(HElement element)
		{
			elements.Add(element);
		}

		public IEnumerable<T> OfType<T>()
		{
			return elements.OfType<T>();
		}

		public IEnumerable<XObject> ToXml()
		{
			return elements.Select(x => x.ToXml());
		}

		public IEnumerator<HElement> GetEnumerator()
		{
			return elements.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}
