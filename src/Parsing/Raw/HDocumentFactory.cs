/*
 * Builds an HDocument from HTML by reading parser chunks in order while keeping a stack of open
 * containers, with the document at its bottom. Open tags are attached to the top container and
 * pushed, close tags pop back to their match, and scripts, comments and non-blank text join the
 * top container.
 */
namespace GarraRen.Parsing.Raw
{
	using System.Collections.Generic;
	using System.Linq;
	using Majestic12;

	public static class HDocumentFactory
	{
		static readonly HashSet<string> VoidTags = new HashSet<string> { "area", "base", "br", "col", "embed", "hr", "img", "input", "link", "meta", "param", "source", "track", "wbr" };

		public static HDocument Create(string data)
		{
			using (var parser = new HTMLparser(data))	{
				return Parse(parser);
			}
		}

		static HDocument Parse(HTMLparser parser)
		{
			var parents = new Stack<HContainer>();
			var document = new HDocument();
			var level = 0;
			parents.Push(document);

			while (true) {
				var chunk = parser.ParseNext();
				if (chunk == null) break;

				switch (chunk.oType) {
					case HTMLchunkType.OpenTag:
						level++;
						if (chunk.bClosure) level--;

						// A chunk with an empty tag name adds nothing and leaves the stack as it
						// is.
						if (chunk.sTag.Length > 0) {
							var tag = new HTag(parents.Peek(), chunk.sTag);
							parents.Peek().Children.Add(tag);
							parents.Push(tag);
							if (chunk.oParams != null) {
								foreach (string name in chunk.oParams.Keys)
									tag.Attributes.Add(new HAttribute(name, chunk.GetParamValue(name)));
							}
							// Self-closing and void tags are popped at once, so what follows a
							// <br> becomes its sibling, not its child.
							if (chunk.bClosure || VoidTags.Contains(chunk.sTag)) parents.Pop();
						}
						break;
					case HTMLchunkType.CloseTag:
						// A close tag closes its own open tag and what is left open in it; a stray one closes nothing.
						if (chunk.bEndClosure || !parents.OfType<HTag>().Any(x => x.Tag == chunk.sTag)) break;
						level--;
						// The check above ensures a matching HTag is on the stack, so popping
						// stops there before it reaches the document.
						while (((HTag)parents.Pop()).Tag != chunk.sTag) { }
						break;
					case HTMLchunkType.Script:
						parents.Peek().Children.Add(new HScript(parents.Peek(), chunk.oHTML));
						break;
					case HTMLchunkType.Comment:
						parents.Peek().Children.Add(new HComment(parents.Peek(), chunk.oHTML));
						break;
					case HTMLchunkType.Text:
						// Whitespace-only text is dropped; other text is stored untrimmed.
						if (chunk.oHTML.Trim().Length > 0) {
							parents.Peek().Children.Add(new HText(parents.Peek(), chunk.oHTML));
						}
						break;
				}
			}

			return document;
		}
	}
}
