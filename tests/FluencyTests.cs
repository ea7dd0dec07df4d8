using System.Data.SqlClient;
using WSLanguages.Fluency;
using Xunit;

namespace WSLanguages.Tests
{
    public class SqlServerStandIn : StandIn
    {
        public SqlServerStandIn() : base("sqlserver.py", 1433) { }

        public SqlConnection Connect(string catalog)
        {
            SqlConnection connection = new SqlConnection("Data Source=localhost;Initial Catalog=" + catalog + ";User ID=test;Password=test");
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs one statement on a catalog of the stand-in; values go in as parameters @p0, @p1, ...
        /// </summary>
        public object Scalar(string catalog, string sql, params object[] values)
        {
            using (SqlConnection connection = Connect(catalog))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                // Parameter names follow argument order, so the SQL text must say @p0 for the
                // first value, @p1 for the second, and so on.
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                return command.ExecuteScalar();
            }
        }

        public void Add(string table, string column, string word, string gloss)
        {
            // Table and column go into the SQL text as they are; only the word and its gloss are
            // bound as parameters.
            Scalar("Fluency", "INSERT INTO " + table + " (" + column + ", Gloss) VALUES (@p0, @p1)", word, gloss);
        }
    }

    public class FluencyTests : IClassFixture<SqlServerStandIn>
    {
        private readonly SqlServerStandIn _db;

        public FluencyTests(SqlServerStandIn db)
        {
            _db = db;
        }

        [Fact]
        public void TranslateTextTranslatesFrenchIntoEnglish()
        {
            Assert.Equal("the black cat eats the mouse.", new FluencyCode().TranslateText("FrEn", "Le chat noir mange la souris."));
        }

        [Fact]
        public void CleanersTrimTrailingSpacesAndSourceCleanerSlantsQuotes()
        {
            FluencyCode fluency = new FluencyCode();
            // Trailing spaces go but the leading one stays, and only SourceCleaner turns the
            // apostrophe into an acute accent.
            Assert.Equal(" l´eau", fluency.SourceCleaner(" l'eau  "));
            Assert.Equal(" l'eau", fluency.QueryCleaner(" l'eau  "));
        }

        [Fact]
        public void LanguageIsReadFromADatabaseRow()
        {
            using (SqlConnection connection = _db.Connect("Fluency"))
            using (SqlDataReader reader = new SqlCommand("SELECT 'French' AS Title", connection).ExecuteReader())
            {
                Assert.True(reader.Read());
                Assert.Equal("French", new WSLanguage(reader).Title);
            }
        }

        [Fact]
        public void PhraseIsMatchedBeforeSingleWords()
        {
            _db.Add("EsEn", "Spanish", "buenos", "good");
            _db.Add("EsEn", "Spanish", "buenos días a todos mis amigos", "good morning, my friends");
            // Traced: the six-word phrase row wins over the single word buenos at the start, then
            // the lone buenos at the end gets its own gloss.
            Assert.Equal("good morning, my friends good", new FluencyCode().TranslateText("EsEn", "buenos días a todos mis amigos buenos"));
        }

        [Fact]
        public void ExactMatchThenPrefixMatchThenTheWordItself()
        {
            _db.Add("EsEn", "Spanish", "gato", "cat");
            // Gato matches gato regardless of case, gatos has no row and falls back to the gato
            // prefix, and xyzzy has neither, so it comes back unchanged.
            Assert.Equal("cat cat xyzzy", new FluencyCode().TranslateText("EsEn", "Gato gatos xyzzy"));
        }

        [Fact]
        public void UnknownWordIsLoggedThenCounted()
        {
            FluencyCode fluency = new FluencyCode();
            fluency.TranslateText("EsEn", "zorblax");
            // An unknown word is written to the FluencyLists list table of the pair's source
            // language, and a second lookup raises FreCount from 1 to 2.
            Assert.Equal(1, System.Convert.ToInt32(_db.Scalar("FluencyLists", "SELECT FreCount FROM EsList WHERE Spanish = @p0", "zorblax")));
            fluency.TranslateText("EsEn", "zorblax");
            Assert.Equal(2, System.Convert.ToInt32(_db.Scalar("FluencyLists", "SELECT FreCount FROM EsList WHERE Spanish = @p0", "zorblax")));
            new FluencyCode().TranslateText("RuEn", "щфыв");
            Assert.Equal("No Def", _db.Scalar("FluencyLists", "SELECT Gloss FROM RuList WHERE Russian = @p0", "щфыв"));
        }

        [Fact]
        public void SymbolsPassThrough()
        {
            _db.Add("EsEn", "Spanish", "perro", "dog");
            Assert.Equal("¿dog?", new FluencyCode().TranslateText("EsEn", "¿perro?"));
        }

        [Fact]
        public void FrenchContractionsAreGlossed()
        {
            _db.Add("FrEn", "French", "eau", "water");
            _db.Add("FrEn", "French", "il", "he");
            // glosses are appended as they are, with no space between them
            Assert.Equal("thewater thathe", new FluencyCode().TranslateText("FrEn", "l'eau qu'il"));
        }

        [Fact]
        public void RussianVerbIsReducedToItsInfinitive()
        {
            _db.Add("RuEn", "Russian", "книга", "book");
            _db.Add("RuEn", "Russian", "читать", "to read");
            // Книга is lowercased to match книга, and the conjugated читаешь has no row but is
            // glossed through the infinitive читать.
            Assert.Equal("book to read", new FluencyCode().TranslateText("RuEn", "Книга читаешь"));
            // commas are cut from Russian phrases before they are looked up
            _db.Add("RuEn", "Russian", "да конечно", "yes, of course");
            Assert.Equal("yes, of course", new FluencyCode().TranslateText("RuEn", "да, конечно"));
        }

        [Fact]
        public void KoreanWordIsSplitAndVerbFormsSubstituted()
        {
            _db.Scalar("Fluency", "INSERT INTO KoEn (Korean, Gloss) VALUES (@p0, @p1), (@p2, @p3), (@p4, @p5)", "학교", "school", "에", "at", "먹다", "to eat");
            _db.Scalar("Fluency", "INSERT INTO KoSub (VerbForm, NewForm) VALUES (@p0, @p1)", "어", "다");
            // Traced: 학교에 is split into 학교 and 에 and glossed school and at with no space, while
            // 먹어요 becomes 먹다 through the KoSub rule and is glossed to eat.
            Assert.Equal("schoolat to eat", new FluencyCode().TranslateText("KoEn", "학교에 먹어요"));
            // a substituted form with no gloss is kept, and the scan goes on from the start of the rest
            Assert.Equal("가다to eat", new FluencyCode().TranslateText("KoEn", "가어먹어요"));
        }

        [Theory]
        [InlineData("JpEn", "Japanese", "東京", "東", "Tokyo都")]
        [InlineData("ZhSEn", "Chinese", "中国", "中", "China都")]
        [InlineData("ZhTEn", "Chinese", "臺灣", "臺", "Taiwan都")]
        public void LongestMatchSegmentsText(string pair, string column, string word, string firstChar, string expected)
        {
            // Expected minus 都 is the whole word's gloss, and 都 has no row, so it must come back
            // unchanged after that gloss rather than the one-character gloss winning.
            _db.Add(pair, column, word, expected.Replace("都", ""));
            _db.Add(pair, column, firstChar, "one character");
            Assert.Equal(expected, new FluencyCode().TranslateText(pair, word + "都"));
        }

        [Fact]
        public void UnlistedPairGivesEmptyText()
        {
            // XxEn names no known pair, and the result is an empty string.
            Assert.Equal("", new FluencyCode().TranslateText("XxEn", "chat"));
        }
    }
}
