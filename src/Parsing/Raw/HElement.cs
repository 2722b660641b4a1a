/*
 * Base for every tree node, giving upward and sideways navigation through each node's Owner link.
 */
namespace GarraRen.Parsing.Raw
{
	using System.Collections.Generic;
	using System.Xml.Linq;

	public abstract class HElement
	{
		public abstract HContainer Owner { get; }

		public abstract XObject ToXml();

		/// <summary>
		/// Yields owners nearest first, ending with the HDocument root.
		/// </summary>
		public IEnumerable<HContainer> Ancestors()
		{
			var current = this;
			while (current.Owner != null) {
				yield return current.Owner;
				current = current.Owner;
			}
		}

		public IEnumerable<HTag> Ancestors(string tag, System.Predicate<HAttribute> predicate)
		{
			// Must be enumerated up to not return HDocument
			var current = this;
			while (current.Owner != null && current.Owner is HTag) {
				var result = current.Owner as HTag;
				// A tag matches only if its name is equal and at least one attribute passes the
				// predicate.
				if (result.Tag == tag && result.Attributes.Any(predicate)) yield return result;
				current = current.Owner;
			}
		}

		/// <summary>
		/// Elements coming after this in Owner collection.
		/// </summary>
		public IEnumerable<T> Nexts<T>()
			where T : HElement
		{
			if (Owner == null) yield break;
			// Only siblings after this node, found by reference, are yielded; if the node is
			// absent from Owner.Children, none are.
			var self = true;
			var next = Owner.Children.OfType<HElement>().GetEnumerator();
			while (next.MoveNext()) {
				if (next.Current is T && !self) yield return next.Current as T;
				if (ReferenceEquals(next.Current, this)) self = false;
			}
		}
	}
}
