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

       using (NpgsqlConnection connection = new NpgsqlConnection(_connectionString))
      {
          string commandText = "INSERT INTO Quote (content, langue, reason, id_source, id_caracter, id_user_verif, img_path) VALUES (@content, @langue, @reason, @source, @character, @user, @img_path)"; 
          
          NpgsqlCommand command = new NpgsqlCommand(commandText, connection);
        try
        {
          await connection.OpenAsync();
          await command.ExecuteNonQueryAsync();
        }
        catch (Exception ex)
        {
            Console.WriteLine("Une erreur est survenue lors de l'ajout de la citation : " + ex.Message);
        }
        finally
        {
            await connection.CloseAsync();
        }
      }
      return quoterDto;
    }
    public Task RemoveQuote(Quote quote) {
        QuoteExtension converter = new QuoteExtension();
        QuoteDTO quoterdto = converter.QuoteToDTO(quote);
        return Task.FromResult(quoterdto);
    }
    public Task validQuote(Quote quote) {
        QuoteExtension converter = new QuoteExtension();
        QuoteDTO quoterdto = converter.QuoteToDTO(quote);
        return Task.FromResult(quoterdto);
    }
    public Task updateQuote(Quote quote) {
        QuoteExtension converter = new QuoteExtension();
        QuoteDTO quoterdto = converter.QuoteToDTO(quote);
        return Task.FromResult(quoterdto);
    }

    }
}
