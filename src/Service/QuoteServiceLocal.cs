using System.Net.Http.Json;
using Microsoft.AspNetCore.Components;
using WF_WebAdmin.Model;
using WF_WebAdmin.Converter;
using Npgsql;

namespace WF_WebAdmin.Service {

  public class QuoteServiceLocal : IQuoteService {

    // informations de connexion
    private readonly string _connectionString = "Host=localhost;Port=5432;Username=quote_admin;Password=<password>;Database=quote_db";



    public async Task<QuoteDTO> AddQuoteAsync(Quote quote) {
      QuoteExtension converterExtension = new QuoteExtension();
      
      QuoteDTO quoterDto = converterExtension.QuoteToDTO(quote);

      string commandText = "INSERT INTO Quote (content, langue, reason, id_source, id_caracter, id_user_verif, img_path) VALUES (@content, @langue, @reason, @source, @character, @user, @img_path)"; 
      await ExecuteAsync(commandText, quoterDto, "l'ajout");
      return quoterDto;
    }
    public Task RemoveQuote(Quote quote) {
        QuoteExtension converter = new QuoteExtension();
        QuoteDTO quoterdto = converter.QuoteToDTO(quote);
        return ExecuteAsync("DELETE FROM Quote WHERE id = @id", quoterdto, "la suppression");
    }
    public Task validQuote(Quote quote) {
        QuoteExtension converter = new QuoteExtension();
        QuoteDTO quoterdto = converter.QuoteToDTO(quote);
        return ExecuteAsync("UPDATE Quote SET is_valid = true WHERE id = @id", quoterdto, "la validation");
    }
    public Task updateQuote(Quote quote) {
        QuoteExtension converter = new QuoteExtension();
        QuoteDTO quoterdto = converter.QuoteToDTO(quote);
        return ExecuteAsync("UPDATE Quote SET content = @content, langue = @langue, reason = @reason, id_source = @source, id_caracter = @character, id_user_verif = @user, img_path = @img_path WHERE id = @id", quoterdto, "la modification");
    }

    // exécute une commande sur la table Quote avec les valeurs de la citation
    private async Task ExecuteAsync(string commandText, QuoteDTO quoterDto, string action) {
       using (NpgsqlConnection connection = new NpgsqlConnection(_connectionString))
      {
          using NpgsqlCommand command = new NpgsqlCommand(commandText, connection);
          command.Parameters.AddWithValue("id", quoterDto.Id);
          command.Parameters.AddWithValue("content", quoterDto.Content);
          command.Parameters.AddWithValue("langue", quoterDto.Langue);
          command.Parameters.AddWithValue("reason", quoterDto.Reason);
          command.Parameters.AddWithValue("source", quoterDto.TitleSrc);
          command.Parameters.AddWithValue("character", quoterDto.Charac);
          command.Parameters.AddWithValue("user", quoterDto.UserVerif);
          command.Parameters.AddWithValue("img_path", quoterDto.ImgPath);
          foreach (NpgsqlParameter parameter in command.Parameters) parameter.Value ??= DBNull.Value; // une valeur absente est enregistrée NULL
        try
        {
          await connection.OpenAsync();
          await command.ExecuteNonQueryAsync();
        }
        catch (Exception ex)
        {
            Console.WriteLine("Une erreur est survenue lors de " + action + " de la citation : " + ex.Message);
            throw;
        }
        finally
        {
            await connection.CloseAsync();
        }
      }
    }
    }
}
