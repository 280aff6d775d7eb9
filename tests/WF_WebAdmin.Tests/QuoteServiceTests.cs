/*
 * Runs QuoteServiceLocal against a live PostgreSQL database and checks the stored rows by reading
 * them back with Npgsql; each test makes its own quotes with unique content, so rows left by
 * earlier runs don't get in the way. The last test covers QuoteServiceStub's conversion without a
 * database.
 */
using Npgsql;
using WF_WebAdmin.Model;
using WF_WebAdmin.Service;

namespace WF_WebAdmin.Tests
{
    // demande le serveur PostgreSQL démarré par start-db.sh
    public class QuoteServiceTests
    {
        private readonly QuoteServiceLocal service = new QuoteServiceLocal();

        /// <summary>
        /// A fresh Guid as content lets ReadAsync find this row alone.
        /// </summary>
        private static Quote NewQuote() => new Quote { Content = Guid.NewGuid().ToString(), Langue = "fr", Reason = "Citation culte",
            TitleSrc = "Dune", Charac = "Paul Atréides", UserVerif = 1, ImgPath = "placeholder.png" };

        /// <summary>
        /// Returns the first matching row's columns in SELECT order (0 id to 8 is_valid), or null
        /// when none matches.
        /// </summary>
        private static async Task<object[]?> ReadAsync(string column, object value)
        {
            using NpgsqlConnection connection = new NpgsqlConnection("Host=localhost;Port=5432;Username=quote_admin;Password=<password>;Database=quote_db");
            await connection.OpenAsync();
            NpgsqlCommand command = new NpgsqlCommand($"SELECT id, content, langue, reason, id_source, id_caracter, id_user_verif, img_path, is_valid FROM Quote WHERE {column} = @value", connection);
            command.Parameters.AddWithValue("value", value);
            using NpgsqlDataReader reader = await command.ExecuteReaderAsync();
            if (!await reader.ReadAsync()) return null;
            object[] row = new object[reader.FieldCount];
            reader.GetValues(row);
            return row;
        }

        [Fact]
        public async Task AddQuoteAsync_StoresTheQuote()
        {
            Quote quote = NewQuote();
            await service.AddQuoteAsync(quote);
            object[]? row = await ReadAsync("content", quote.Content!);
            // Skips index 0 because the database assigns the id; a new quote is stored with
            // is_valid false.
            Assert.Equal(new object[] { quote.Content!, "fr", "Citation culte", "Dune", "Paul Atréides", 1, "placeholder.png", false }, row![1..]);

            // une citation sans image est enregistrée aussi
            quote = NewQuote();
            quote.ImgPath = null;
            await service.AddQuoteAsync(quote);
            // Index 7 is img_path: a null ImgPath is stored as SQL NULL and read back as
            // DBNull.Value.
            Assert.Equal(DBNull.Value, (await ReadAsync("content", quote.Content!))![7]);
        }

        [Fact]
        public async Task UpdateValidRemove_ChangeTheQuoteRow()
        {
            Quote quote = NewQuote();
            await service.AddQuoteAsync(quote);
            // The database id is looked up by content, since this Quote still has Id 0.
            quote.Id = (int)(await ReadAsync("content", quote.Content!))![0];

            quote.Content = Guid.NewGuid().ToString();
            quote.Langue = "en";
            quote.Reason = "Réplique";
            quote.TitleSrc = "Le Hobbit";
            quote.Charac = "Bilbon";
            quote.UserVerif = 2;
            quote.ImgPath = "bilbon.png";
            await service.updateQuote(quote);
            // updateQuote must rewrite every column but id while leaving is_valid false.
            Assert.Equal(new object[] { quote.Id, quote.Content, "en", "Réplique", "Le Hobbit", "Bilbon", 2, "bilbon.png", false }, await ReadAsync("id", quote.Id));

            await service.validQuote(quote);
            Assert.Equal(true, (await ReadAsync("id", quote.Id))![8]);

            await service.RemoveQuote(quote);
            // Removal deletes the row, so the lookup returns null.
            Assert.Null(await ReadAsync("id", quote.Id));
        }

        [Fact]
        public async Task Stub_AddQuoteAsyncReturnsTheConvertedQuote()
        {
            Quote quote = NewQuote();
            quote.Id = 7;
            QuoteDTO dto = await new QuoteServiceStub().AddQuoteAsync(quote);
            // Compares four converted fields at once as a tuple.
            Assert.Equal((7, quote.Content, "Dune", "Paul Atréides"), (dto.Id, dto.Content, dto.TitleSrc, dto.Charac));
        }
    }
}
