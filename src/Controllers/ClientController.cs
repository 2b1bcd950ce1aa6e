/*
 * Exposes client records over HTTP under api/Client, turning each request into a MySQL statement
 * on the Clients table. Add and list go through the MySqlDb helper methods, which open and close
 * their own connection per call. Edit and delete build a MySqlCommand on a connection from
 * GetConnection and choose their response from the affected-row count. Both edit and delete
 * require the id in the route to equal the Id in the JSON body before any SQL runs.
 */
using GymProd.Models;
using GymProd.Services.Database;
using Microsoft.AspNetCore.Mvc;
using MySql.Data.MySqlClient;
using System.Data;
namespace GymProd.Controllers
{
    [Route("api/[controller]")]
    [ApiController]
    public class ClientController:ControllerBase
    {
        /// <summary>
        /// Registered as a singleton in Program.cs and holding only a connection string, so each
        /// action works on its own new connection.
        /// </summary>
        private readonly MySqlDb _db;
        public ClientController(MySqlDb db)
        {
            _db = db;
        }

        [HttpPost("add")]
        public async Task<IActionResult> AddClient(Client client)
        {
            // Id is not part of the insert, and the response carries only a message, not the
            // stored row.
            string query = @"INSERT INTO Clients (Name, Email, Phone, PlanType, BaseRate,RegisterDate,Balance) 
                             VALUES (@Name, @Email, @Phone, @PlanType, @BaseRate,@RegisterDate,@Balance)";

            var parameters = new Dictionary<string, object>
            {
                { "@Name", client.Name },
                { "@Email", client.Email },
                { "@Phone", client.Phone },
                { "@PlanType", client.PlanType },
                { "@BaseRate", client.BaseRate },
                { "@RegisterDate", client.RegisterDate },
                { "@Balance", client.Balance}
            };

            // The returned row count is discarded, so success is reported whenever the statement
            // runs without throwing.
            await _db.ExecuteNonQueryAsync(query, parameters);
            return Ok("Client added successfully");
        }

        [HttpGet("all")]
        public async Task<IActionResult> GetAllClients()
        {
            string query = "SELECT * FROM Clients";

            DataTable dt = await _db.ExecuteQueryAsync(query);

            // Columns are read by name; ToString turns a NULL text column into an empty string,
            // while the Convert calls throw on a NULL numeric or date column.
            var clients = dt.AsEnumerable().Select(row => new Client
            {
                Id=Convert.ToInt32(row["Id"]),
                Name = row["Name"].ToString(),
                Email = row["Email"].ToString(),
                Phone = row["Phone"].ToString(),
                PlanType = row["PlanType"].ToString(),
                BaseRate = Convert.ToDecimal(row["BaseRate"]),
                RegisterDate = Convert.ToDateTime(row["RegisterDate"]),
                Balance = Convert.ToDecimal(row["Balance"])
            }).ToList();

            return Ok(clients);
        }

        [HttpPut("Edit/{id}")]
        public async Task<IActionResult> UpdateClient(int id, [FromBody] Client client)
        {
            // PUT Edit/5 with Id 7 in the body is rejected here with 400.
            if (id != client.Id)
            {
                return BadRequest("Invalid ClientId");
            }

            string query = @"update Clients set
                           Name=@Name,
                           Email=@Email,
                           Phone=@Phone,
                           PlanType=@PlanType,
                           BaseRate=@BaseRate,
                           RegisterDate=@RegisterDate, 
                           Balance=@Balance 
                           where id=@id";
            using var conn = _db.GetConnection();
            using var cmd = new MySqlCommand(query,conn);
            // Every column is overwritten from the body, including Balance and RegisterDate, so a
            // partial body resets omitted fields to the Client defaults.
            cmd.Parameters.AddWithValue("@id",client.Id);
            cmd.Parameters.AddWithValue("@Name", client.Name);
            cmd.Parameters.AddWithValue("@Email", client.Email);
            cmd.Parameters.AddWithValue("@Phone", client.Phone);
            cmd.Parameters.AddWithValue("@PlanType", client.PlanType);
            cmd.Parameters.AddWithValue("@BaseRate", client.BaseRate);
            cmd.Parameters.AddWithValue("@RegisterDate",client.RegisterDate);
            cmd.Parameters.AddWithValue("@Balance", client.Balance);

            await conn.OpenAsync();
            
            int rowsAffected=await cmd.ExecuteNonQueryAsync();
            // No matching row gives 0 and is answered with 400 here, whereas delete answers the
            // same case with 404.
            if(rowsAffected > 0)
            {
                return Ok("client updated successfully");
            }
            return BadRequest("Client Id not Found");
        }
        [HttpDelete("Delete/{Id}")]
        public async Task<IActionResult> DeleteClient(int Id, [FromBody] Client client)
        {
            if (Id != client.Id)
            {
                return BadRequest("Invalid Client Id");
            }

            string query = "DELETE FROM Clients WHERE Id = @Id";

            using var conn = _db.GetConnection();
            using var cmd = new MySqlCommand(query, conn);
            cmd.Parameters.AddWithValue("@Id", client.Id);

            await conn.OpenAsync();

            int rowsAffected = await cmd.ExecuteNonQueryAsync();
            if (rowsAffected > 0)
                return Ok("Client deleted successfully.");
            else
                return NotFound("Client not found.");
        }

    }
}
