using System;
using WSLanguages;
using WSLanguages.Fluency;
using WSLanguages.Google;
using WSLanguages.SystranCS;

/// <summary>
/// Calls each of the library's jobs once, as the web front end would, and prints what comes back.
/// Run it with the stand-ins of stubs/ started and http_proxy set, as README says.
/// </summary>
class Program
{
    static void Main()
    {
        Console.WriteLine("Displayed languages: " + string.Join(", ", WSLanguages.WSLanguages.SupportedLanguagesDisplay));
        WSLanguage hebrew = WSLanguages.WSLanguages.SupportedLanguages["Hebrew"];
        Console.WriteLine("Hebrew: code {0}, Google {1}, Microsoft {2}, SYSTRAN {3}, right to left {4}",
            hebrew.Code, hebrew.CodeGoogle, hebrew.CodeMSTranslation, hebrew.CodeSystran, hebrew.IsRightToLeft);
        Console.WriteLine("RemoveHTMLTags: " + new HTMLParser("_b_", "_script_").RemoveHTMLTags("<p>Hello <b>big</b> world<script>run();</script>!</p>"));
        Console.WriteLine("cleanSearchString: " + HTMLParser.cleanSearchString(" what's (new)? "));
        Console.WriteLine("gramLangID: " + new NGramLangID().gramLangID("Nous avons mangé une tarte aux pommes hier soir.", ""));
        Console.WriteLine("FluencyCode FrEn: " + new FluencyCode().TranslateText("FrEn", "Le chat noir mange la souris."));
        Console.WriteLine("Google en|fr: " + new GoogleLanguage().TranslateText("en", "fr", "Hello my friend"));
        Console.WriteLine("Microsoft en-es: " + new WSLanguages.MSTranslate.MSTranslate().TranslateText("Hello my friend", "en", "es", true));
        Console.WriteLine("SYSTRAN en_de: " + new Systran().TranslateText("http://localhost:8080/systran/tws.asmx", "en", "de", "Hello my friend"));
    }
}
