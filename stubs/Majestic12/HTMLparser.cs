/*
 * Stand-in for the Majestic-12 HTML parser, which no package registry serves: the members that
 * HDocumentFactory calls, handing the parsing on to HtmlAgilityPack and giving its tree back as
 * chunks in document order.
 */
using System;
using System.Collections.Generic;
using HtmlAgilityPack;

namespace Majestic12
{
    internal class HTMLchunk
    {
        public HTMLchunkType oType;
        public string sTag;
        public bool bClosure;
        public bool bEndClosure = false;
        public Dictionary<string, string> oParams;
        public string oHTML;

        public string GetParamValue(string name)
        {
            return oParams[name];
        }
    }

    internal class HTMLparser : IDisposable
    {
        readonly IEnumerator<HTMLchunk> chunks;

        public HTMLparser(string html)
        {
            var document = new HtmlDocument();
            document.LoadHtml(html);
            chunks = Chunks(document.DocumentNode).GetEnumerator();
        }

        /// <summary>The next chunk, null at the end.</summary>
        public HTMLchunk ParseNext()
        {
            return chunks.MoveNext() ? chunks.Current : null;
        }

        public void Dispose()
        {
            chunks.Dispose();
        }

        static IEnumerable<HTMLchunk> Chunks(HtmlNode parent)
        {
            foreach (var node in parent.ChildNodes)
            {
                if (node.NodeType == HtmlNodeType.Text)
                {
                    yield return new HTMLchunk { oType = HTMLchunkType.Text, oHTML = HtmlEntity.DeEntitize(node.InnerHtml) };
                }
                else if (node.NodeType == HtmlNodeType.Comment)
                {
                    // A doctype comes as a comment too, and is left out.
                    var text = node.InnerHtml;
                    if (text.StartsWith("<!--") && text.EndsWith("-->"))
                        yield return new HTMLchunk { oType = HTMLchunkType.Comment, oHTML = text.Substring(4, text.Length - 7) };
                }
                else if (node.NodeType == HtmlNodeType.Element)
                {
                    var open = new HTMLchunk { oType = HTMLchunkType.OpenTag, sTag = node.Name, bClosure = !node.HasChildNodes && node.OuterHtml.EndsWith("/>"), oParams = new Dictionary<string, string>() };
                    foreach (var attribute in node.Attributes)
                        open.oParams[attribute.Name] = attribute.DeEntitizeValue;
                    yield return open;
                    // A tag written <x/>, or a void tag such as <img>, has no close tag.
                    if (open.bClosure || node.EndNode == node)
                        continue;

                    if (node.Name == "script" || node.Name == "style")
                        yield return new HTMLchunk { oType = HTMLchunkType.Script, oHTML = node.InnerHtml };
                    else
                        foreach (var chunk in Chunks(node))
                            yield return chunk;

                    yield return new HTMLchunk { oType = HTMLchunkType.CloseTag, sTag = node.Name };
                }
            }
        }
    }
}
