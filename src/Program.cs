/*
 * Builds and runs the web API: controllers, AppDbContext on SQL Server or SQLite, AutoMapper
 * profiles found in this assembly, and JWT bearer authentication checked against the Jwt settings.
 * When DatabaseProvider is Sqlite, the schema is created after the build and before requests are
 * served.
 */
using System.Text;
using Entities;
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.EntityFrameworkCore;
using Microsoft.IdentityModel.Tokens;
using WebApi.Stubs;

var builder = WebApplication.CreateBuilder(args);
var configuration = builder.Configuration;

builder.Services.AddControllers();
// Any DatabaseProvider value other than Sqlite, a missing one included, selects SQL Server with
// DefaultConnection.
builder.Services.AddDbContext<AppDbContext>(options =>
{
    // DatabaseProvider=Sqlite points the program at the SQLite stand-in in stubs/.
    if (configuration["DatabaseProvider"] == "Sqlite")
        options.UseSqliteStandIn(configuration.GetConnectionString("Sqlite"));
    else
        options.UseSqlServer(configuration.GetConnectionString("DefaultConnection"));
});
builder.Services.AddAutoMapper(typeof(Program));

builder.Services.AddAuthentication(JwtBearerDefaults.AuthenticationScheme)
    .AddJwtBearer(options => options.TokenValidationParameters = new TokenValidationParameters
    {
        ValidIssuer = configuration["Jwt:Issuer"],
        ValidAudience = configuration["Jwt:Audience"],
        IssuerSigningKey = new SymmetricSecurityKey(Encoding.UTF8.GetBytes(configuration["Jwt:Key"]))
    });
builder.Services.AddAuthorization();

var app = builder.Build();

// This runs after Build so the context can be resolved, and before Run so the schema exists before
// the first request.
if (configuration["DatabaseProvider"] == "Sqlite")
    app.Services.EnsureSqliteStandInCreated();

// Authentication comes first so that authorization sees the user the token gives.
app.UseAuthentication();
app.UseAuthorization();
app.MapControllers();

app.Run();

public partial class Program { }
