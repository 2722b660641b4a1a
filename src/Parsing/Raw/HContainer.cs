/*
 * Base for tree nodes that hold children, and home of the depth-first tree searches. Each search
 * walks children in order, yields a match before anything inside it, and recurses into every child
 * container whether or not that child matched.
 */
namespace GarraRen.Parsing.Raw
{
	using System.Collections.Generic;
	using System.Linq;

	public abstract class HContainer : HElement
	{
		protected readonly HElementCollection children;

		protected HContainer()
		{
			children = new HElementCollection();
		}

		public HElementCollection Children
		{
			get { return children; }
		}

		/// <summary>
		/// Yields nothing when no tag names are passed.
		/// </summary>
		public IEnumerable<HTag> Descendants(params string[] tags)
		{
			foreach (var child in children.OfType<HTag>()) {
				if (tags.Contains(child.Tag)) yield return child;
				foreach (var nested in child.Descendants(tags)) {
					yield return nested;
				}
			}
		}

		public IEnumerable<HTag> Descendants(string tag, System.Predicate<HAttribute> predicate)
		{
			foreach (var child in children.OfType<HTag>()) {
				// A tag without attributes never matches, since Any on an empty collection is
				// false.
				if (child.Tag == tag && child.Attributes.Any(predicate)) yield return child;
					foreach (var nested in child.Descendants(tag, predicate)) {
						yield return nested;
					}
				}
		}

		public IEnumerable<TElement> Descendants<TElement>()
			where TElement : HElement
		{
			return this.Descendants<TElement>(x => true);
		}

		public IEnumerable<TElement> Descendants<TElement>(System.Predicate<TElement> predicate)
			where TElement : HElement
		{
			foreach (var child in children.OfType<HElement>()) {
				if (child is TElement && predicate(child as TElement)) yield return child as TElement;
				if (child is HContainer) {
					foreach (var nested in (child as HContainer).Descendants(predicate)) {
						yield return nested;
					}
				}
			}
		}
	}
}
