/*
 * Starts the program in memory with its Default connection string pointed at a Guid-named SQLite
 * file; Client hands out HttpClients, and Dispose stops the host and deletes the file.
 */
using System.Net.Http.Headers;
using Microsoft.AspNetCore.Mvc.Testing;
using Microsoft.Data.Sqlite;
using Xunit;

namespace QuaviNia.XTime.Personage.Tests;

/// <summary>
/// The real host on a temporary SQLite file, shared by every test class.
/// </summary>
public class HostFixture : IDisposable
{
    private readonly string _database = Path.Combine(Path.GetTempPath(), $"personage-test-{Guid.NewGuid():N}.db");

    public HostFixture()
    {
        Factory = new WebApplicationFactory<Program>()
            .WithWebHostBuilder(builder => builder.UseSetting("ConnectionStrings:Default", $"Data Source={_database}"));
    }

    public WebApplicationFactory<Program> Factory { get; }

    public HttpClient Client(string user = null)
    {
        var client = Factory.CreateClient();
        if (user != null)
        {
            // The bearer token is the bare user name; nothing is issued or signed.
            client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", user);
        }

        return client;
    }

    public void Dispose()
    {
        Factory.Dispose();
        // Pooled connections can keep the file open, which would stop the delete.
        SqliteConnection.ClearAllPools();
        File.Delete(_database);
    }
}

[CollectionDefinition("host")]
public class HostCollection : ICollectionFixture<HostFixture>
{
}
