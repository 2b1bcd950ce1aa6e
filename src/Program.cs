/*
 * Starts the web API. It registers one shared MySqlDb, the controllers and Swagger generation. It
 * serves the Swagger JSON and UI only in development, and in every environment it redirects to
 * HTTPS and maps controller routes.
 */
using GymProd.Services.Database;

var builder = WebApplication.CreateBuilder(args);

// Add services
builder.Services.AddSingleton<MySqlDb>();

builder.Services.AddControllers();
builder.Services.AddEndpointsApiExplorer();
builder.Services.AddSwaggerGen(c =>
{
    c.SwaggerDoc("v1", new Microsoft.OpenApi.Models.OpenApiInfo
    {
        Title = "Gym API",
        Version = "v1",
        Description = "API for Gym Management using ADO.NET and MySQL"
    });
});

var app = builder.Build();

// Middleware
if (app.Environment.IsDevelopment())
{
    app.UseSwagger();
    app.UseSwaggerUI(c =>
    {
        c.SwaggerEndpoint("/swagger/v1/swagger.json", "Gym API v1");
    });
}

app.UseHttpsRedirection();
app.MapControllers();
app.Run();
