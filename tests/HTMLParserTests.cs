using Xunit;

namespace WSLanguages.Tests
{
    public class HTMLParserTests
    {
        [Fact]
        public void RemoveHTMLTagsStripsTags()
        {
            HTMLParser parser = new HTMLParser("_b_", "_script_");
            Assert.Equal("Hello <b>big</b> world!",
                parser.RemoveHTMLTags("<p>Hello <b>big</b> world<script>var x = 1;</script>!</p>"));
        }

        [Fact]
        public void RemoveHTMLTagsRules()
        {
            HTMLParser parser = new HTMLParser("_br_", "_style_");
            // a kept tag stays
            Assert.Equal("one<br/>two", parser.RemoveHTMLTags("<div>one<br/>two</div>"));
            // a listed tag's text is dropped
            Assert.Equal("text", parser.RemoveHTMLTags("<style>p { color: red }</style>text"));
            // text before a tag that holds http: is dropped
            Assert.Equal(" after", parser.RemoveHTMLTags("see http://example.com<i> after</i>"));
            // entities and double spaces are replaced
            Assert.Equal("a \"b\" 'c' d", parser.RemoveHTMLTags("a&nbsp;&quot;b&quot;  &apos;c&apos; d"));
        }

        [Fact]
        public void CleanSearchStringDropsMarksAndDoublesQuotes()
        {
            Assert.Equal("it''s ok but isn''t", HTMLParser.cleanSearchString("  it's (ok), but isn't?! "));
        }
    }
}
