using System.Data.SqlClient;
using WSLanguages.Fluency;
using Xunit;

namespace WSLanguages.Tests
{
    public class SqlServerStandIn : StandIn
    {
        public SqlServerStandIn() : base("sqlserver.py", 1433) { }

        /// <summary>
        /// Runs one statement on a catalog of the stand-in; values go in as parameters @p0, @p1, ...
        /// </summary>
        public object Scalar(string catalog, string sql, params object[] values)
        {
            using (SqlConnection connection = new SqlConnection("Data Source=localhost;Initial Catalog=" + catalog + ";User ID=test;Password=test"))
            using (SqlCommand command = new SqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                connection.Open();
                return command.ExecuteScalar();
            }
        }

        public void Add(string table, string column, string word, string gloss)
        {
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
    }
}
