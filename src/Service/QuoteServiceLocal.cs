/*
 * Writes quotes to a PostgreSQL Quote table through Npgsql. Each public method converts the Quote
 * to a QuoteDTO with QuoteExtension. It then hands a SQL text with named parameters to
 * ExecuteAsync. ExecuteAsync opens a new connection for each call and binds all eight DTO values,
 * whether or not the SQL uses them. It runs the statement, and on error it writes a console
 * message and rethrows.
 */
using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using WF_WebAdmin.Model;
using WF_WebAdmin.Converter;
using Npgsql;

namespace WF_WebAdmin.Service {

  /// <summary>
  /// Implements IQuoteService; QuoteServiceStub offers the same contract without a database.
  /// </summary>
  public class QuoteServiceLocal : IQuoteService {

    // informations de connexion
    private readonly string _connectionString = "Host=localhost;Port=5432;Username=quote_admin;Password=<password>;Database=quote_db";



    public async Task<QuoteDTO> AddQuoteAsync(Quote quote) {
      QuoteExtension converterExtension = new QuoteExtension();
      
      QuoteDTO quoteDto = converterExtension.QuoteToDTO(quote);

      // The INSERT names no id column, and nothing reads a value back, so the returned DTO keeps
      // whatever Id the conversion gave it.
      string commandText = "INSERT INTO Quote (content, langue, reason, id_source, id_caracter, id_user_verif, img_path) VALUES (@content, @langue, @reason, @source, @character, @user, @img_path)"; 
      await ExecuteAsync(commandText, quoteDto, "l'ajout");
      return quoteDto;
    }
    public Task RemoveQuote(Quote quote) {
        QuoteExtension converter = new QuoteExtension();
        QuoteDTO quoteDto = converter.QuoteToDTO(quote);
        // Deletes by the quote's Id; if no row has that id, nothing changes and no error is
        // raised.
        return ExecuteAsync("DELETE FROM Quote WHERE id = @id", quoteDto, "la suppression");
    }
    public Task validQuote(Quote quote) {
        QuoteExtension converter = new QuoteExtension();
        QuoteDTO quoteDto = converter.QuoteToDTO(quote);
        // Changes only is_valid and matches the row on Id.
        return ExecuteAsync("UPDATE Quote SET is_valid = true WHERE id = @id", quoteDto, "la validation");
    }
    public Task updateQuote(Quote quote) {
        QuoteExtension converter = new QuoteExtension();
        QuoteDTO quoteDto = converter.QuoteToDTO(quote);
        // Overwrites every listed column from the DTO, so a null field in the DTO clears that
        // column to NULL.
        return ExecuteAsync("UPDATE Quote SET content = @content, langue = @langue, reason = @reason, id_source = @source, id_caracter = @character, id_user_verif = @user, img_path = @img_path WHERE id = @id", quoteDto, "la modification");
    }

    // exécute une commande sur la table Quote avec les valeurs de la citation
    private async Task ExecuteAsync(string commandText, QuoteDTO quoteDto, string action) {
       using (NpgsqlConnection connection = new NpgsqlConnection(_connectionString))
      {
          using NpgsqlCommand command = new NpgsqlCommand(commandText, connection);
          // These names must match the @names in the SQL texts; source, character and user feed
          // the id_source, id_caracter and id_user_verif columns.
          command.Parameters.AddWithValue("id", quoteDto.Id);
          command.Parameters.AddWithValue("content", quoteDto.Content);
          command.Parameters.AddWithValue("langue", quoteDto.Langue);
          command.Parameters.AddWithValue("reason", quoteDto.Reason);
          command.Parameters.AddWithValue("source", quoteDto.TitleSrc);
          command.Parameters.AddWithValue("character", quoteDto.Charac);
          command.Parameters.AddWithValue("user", quoteDto.UserVerif);
          command.Parameters.AddWithValue("img_path", quoteDto.ImgPath);
          foreach (NpgsqlParameter parameter in command.Parameters) parameter.Value ??= DBNull.Value; // une valeur absente est enregistrée NULL
        try
        {
          await connection.OpenAsync();
          await command.ExecuteNonQueryAsync();
        }
        catch (Exception ex)
        {
            Console.WriteLine("Une erreur est survenue lors de " + action + " de la citation : " + ex.Message);
            // A bare throw keeps the original exception and stack trace, so callers still see the
            // failure after it is logged.
            throw;
        }
        finally
        {
            // Runs whether the command succeeded or failed, so the connection is closed before the
            // using block disposes it.
            await connection.CloseAsync();
        }
      }
    }
    }
}
