// Stand-in for the HQ's SQL Server database, used when the setting DatabaseProvider is Sqlite:
// a SQLite file through EF Core's SQLite provider, its schema made from the model at start.
// SQLite keeps explicit keys as they come, so the SET IDENTITY_INSERT commands that the uploads
// send to SQL Server are dropped here.
using System.Data.Common;
using Entities;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Diagnostics;

namespace WebApi.Stubs;

public static class SqliteStandIn
{
    public static DbContextOptionsBuilder UseSqliteStandIn(this DbContextOptionsBuilder options, string connectionString)
    {
        return options.UseSqlite(connectionString).AddInterceptors(new IdentityInsertInterceptor());
    }

    public static void EnsureSqliteStandInCreated(this IServiceProvider services)
    {
        using var scope = services.CreateScope();
        scope.ServiceProvider.GetRequiredService<AppDbContext>().Database.EnsureCreated();
    }

    private sealed class IdentityInsertInterceptor : DbCommandInterceptor
    {
        public override ValueTask<InterceptionResult<int>> NonQueryExecutingAsync(DbCommand command, CommandEventData eventData, InterceptionResult<int> result, CancellationToken cancellationToken = default)
        {
            if (command.CommandText.StartsWith("SET IDENTITY_INSERT", StringComparison.OrdinalIgnoreCase))
                result = InterceptionResult<int>.SuppressWithResult(0);
            return ValueTask.FromResult(result);
        }
    }
}
