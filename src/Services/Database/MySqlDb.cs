/*
 * Wraps the DefaultConnection string so callers can run parameterized MySQL statements. Both
 * helpers open a new connection per call and bind each dictionary entry as a parameter, skipping
 * binding when the dictionary is null. They then run the command and dispose the command and
 * connection on return. GetConnection instead hands back an unopened connection that the caller
 * must open and dispose.
 */
using MySql.Data.MySqlClient;
using System;
using System.Data;
using System.Threading.Tasks;

namespace GymProd.Services.Database
{
    public class MySqlDb
{
    private readonly string _connectionString;

    public MySqlDb(Microsoft.Extensions.Configuration.IConfiguration configuration)
    {
        _connectionString = configuration.GetConnectionString("DefaultConnection");
    }

    public MySqlConnection GetConnection() => new MySqlConnection(_connectionString);

    public async Task<DataTable> ExecuteQueryAsync(string query, Dictionary<string, object> parameters = null)
    {
        using MySqlConnection conn = GetConnection();
        await conn.OpenAsync();

        using MySqlCommand cmd = new MySqlCommand(query, conn);

        if (parameters != null)
        {
            foreach (var param in parameters)
                cmd.Parameters.AddWithValue(param.Key, param.Value);
        }

        using var reader = await cmd.ExecuteReaderAsync();
        DataTable dt = new DataTable();
        // Load copies every row into memory before the reader and connection are disposed, so the
        // returned table stays usable afterwards.
        dt.Load(reader);
        return dt;
    }

    public async Task<int> ExecuteNonQueryAsync(string query, Dictionary<string, object> parameters = null)
    {
        using MySqlConnection conn = GetConnection();
        await conn.OpenAsync();

        using MySqlCommand cmd = new MySqlCommand(query, conn);

        if (parameters != null)
        {
            foreach (var param in parameters)
                cmd.Parameters.AddWithValue(param.Key, param.Value);
        }

        return await cmd.ExecuteNonQueryAsync();
    }
}

}
