using System;
using System.Threading.Tasks;
using WSLanguages.Google;
using WSLanguages.SystranCS;
using Xunit;

namespace WSLanguages.Tests
{
    public class TranslatorStandIn : StandIn
    {
        public const string SystranUrl = "http://localhost:8080/systran/tws.asmx";

        public TranslatorStandIn() : base("translator.py", 8080)
        {
            // the services' hosts are reached through the proxy setting, as in the README
            Environment.SetEnvironmentVariable("http_proxy", "http://127.0.0.1:8080");
        }
    }

    public class TranslatorTests : IClassFixture<TranslatorStandIn>
    {
        public TranslatorTests(TranslatorStandIn standIn) { }

        [Fact]
        public void GoogleTranslatesText()
        {
            Assert.Equal("Bonjour le monde\r\nle chat noir", new GoogleLanguage().TranslateText("en", "fr", "Hello the world\nthe cat black"));
            // the text travels URL-encoded, and the JSON escapes of the answer are undone
            Assert.Equal("Bonjour & \"mon\" ami", new GoogleLanguage().TranslateText("en", "fr", "Hello & \"my\" friend"));
        }

        [Fact]
        public void GoogleFailureGivesEmptyText()
        {
            Assert.Equal("", new GoogleLanguage().TranslateText("en", "xx", "hello world"));
        }

        [Fact]
        public void MicrosoftTranslatesText()
        {
            Assert.Equal("Hola mi amigo", new MSTranslate.MSTranslate().TranslateText("Hello my friend", "en", "es", true));
            // the text travels URL-encoded, and the XML entities of the answer are decoded
            Assert.Equal("Hola & mi amigo", new MSTranslate.MSTranslate().TranslateText("Hello & my friend", "en", "es", false));
        }

        [Fact]
        public void MicrosoftErrorComesBackAsErrorText()
        {
            Assert.StartsWith("Error - ", new MSTranslate.MSTranslate().TranslateText("hello", "en", "xx", false));
        }

        [Fact]
        public void RepeatedCallsEachGetAnAnswer()
        {
            // each call must free its connection, or the third to a host waits out the timeout
            for (int i = 0; i < 3; i++)
                Assert.Equal("Bonjour le monde", new GoogleLanguage().TranslateText("en", "fr", "Hello the world"));
            for (int i = 0; i < 3; i++)
                Assert.Equal("Hola mi amigo", new MSTranslate.MSTranslate().TranslateText("Hello my friend", "en", "es", true));
        }

        [Fact]
        public async Task SystranTranslatesQueuedJobAndKeepsItsFirstUrl()
        {
            Systran systran = new Systran();
            systran.InitializeSystran(TranslatorStandIn.SystranUrl);
            Assert.Equal("Gut morgen mein freund", systran.TranslateText("http://localhost:1/unused", "en", "de", "Good morning my friend"));
            Assert.Equal(TranslatorStandIn.SystranUrl, Systran.TranslationWebServiceUrl);
            // a failed job reports an error and never "100": polling stops there and gives empty text
            Task<string> failed = Task.Run(() => systran.TranslateText(TranslatorStandIn.SystranUrl, "en", "xx", "hello"));
            Assert.Same(failed, await Task.WhenAny(failed, Task.Delay(TimeSpan.FromSeconds(30))));
            Assert.Equal("", await failed);
        }
    }
}
