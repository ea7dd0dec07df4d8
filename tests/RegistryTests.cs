/*
 * Checks the static language registry: each entry's per-service codes and translation tool, the
 * fallback of blank service codes to the internal code, and the display list and right-to-left
 * flags drawn from it.
 */
using System.Linq;
using Xunit;

namespace WSLanguages.Tests
{
    public class RegistryTests
    {
        [Fact]
        public void RegistryGivesEachServiceItsCode()
        {
            WSLanguage hebrew = WSLanguages.SupportedLanguages["Hebrew"];
            Assert.Equal("He", hebrew.Code);
            Assert.Equal("Iw", hebrew.CodeGoogle);
            Assert.Equal("he", hebrew.CodeMSTranslation);
            Assert.Equal(WSTranslationToolType.GOOGLE, WSLanguages.SupportedLanguages["Romanian"].TranslationTool);
            Assert.Contains("French", WSLanguages.SupportedLanguagesDisplay);
        }

        [Fact]
        public void NullOrEmptyServiceCodeFallsBackToInternalCode()
        {
            Assert.Equal("He", WSLanguages.SupportedLanguages["Hebrew"].CodeSystran);
            // Empty Google, Microsoft and SYSTRAN codes each read back as the internal code Tt.
            WSLanguage blank = new WSLanguage("Test", "Tt", "", "", "", WSTranslationToolType.FLUENCY);
            Assert.Equal("Tt", blank.CodeGoogle);
            Assert.Equal("Tt", blank.CodeMSTranslation);
            Assert.Equal("Tt", blank.CodeSystran);
        }

        [Fact]
        public void DisplayListHidesChineseVariantsAndIsAlphabetical()
        {
            var display = WSLanguages.SupportedLanguagesDisplay;
            Assert.Contains("Chinese", display);
            Assert.DoesNotContain("ChineseS", display);
            Assert.DoesNotContain("ChineseT", display);
            // The display list has two fewer entries than the registry, with ChineseS and ChineseT
            // absent and Chinese present.
            Assert.Equal(WSLanguages.SupportedLanguages.Count - 2, display.Count);
            Assert.Equal(display.OrderBy(t => t, System.StringComparer.CurrentCulture).ToList(), display);
        }

        [Fact]
        public void OnlyArabicFarsiAndHebrewAreRightToLeft()
        {
            var rtl = WSLanguages.SupportedLanguages.Values.Where(l => l.IsRightToLeft).Select(l => l.Title);
            // The array comparison is ordered, so Values must also yield the three in this order.
            Assert.Equal(new[] { "Arabic", "Farsi", "Hebrew" }, rtl.ToArray());
        }
    }
}
