/*
 * Checks that NGramLangID.gramLangID names the language of a text, gives Unknown for text that is
 * too short, and lets a Chinese prior tip short text to ChineseS.
 */
using Xunit;

namespace WSLanguages.Tests
{
    public class LanguageDetectTests
    {
        private readonly NGramLangID _detector = new NGramLangID();

        [Theory]
        [InlineData("English", "The weather was lovely this morning, so we walked along the river.")]
        [InlineData("French", "Nous avons mangé une tarte aux pommes chez ma grand-mère hier soir.")]
        [InlineData("German", "Wir sind gestern mit dem Fahrrad durch den Wald zum See gefahren.")]
        [InlineData("Spanish", "Mañana por la mañana vamos a comprar pan y fruta en el mercado.")]
        [InlineData("Russian", "Вчера вечером мы долго гуляли по парку и разговаривали о книгах.")]
        [InlineData("ChineseS", "我们明天早上一起去公园散步，然后在家里吃午饭。")]
        public void GramLangIDNamesTheLanguage(string expected, string text)
        {
            // An empty second argument gives no prior language, so the text alone decides.
            Assert.Equal(expected, _detector.gramLangID(text, ""));
        }

        [Fact]
        public void ShortTextIsUnknownAfterHtmlIsStripped()
        {
            Assert.Equal("Unknown", _detector.gramLangID("abcd", "English"));
            // The tags are stripped first, which leaves only the three letters of the, and that
            // still comes back Unknown.
            Assert.Equal("Unknown", _detector.gramLangID("<p>the</p>", "English"));
        }

        [Fact]
        public void ChineseSearcherKeepsChineseSWithinThePrior()
        {
            Assert.Equal("English", _detector.gramLangID("hello", "English"));
            // The same short text that is English under an English prior becomes ChineseS under
            // the prior Chinese, though a full English sentence stays English.
            Assert.Equal("ChineseS", _detector.gramLangID("hello", "Chinese"));
            Assert.Equal("English", _detector.gramLangID("The weather was lovely this morning.", "Chinese"));
        }
    }
}
