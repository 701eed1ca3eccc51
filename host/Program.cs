/*
 * Builds and initializes the ABP module graph, which creates the database, then maps the
 * application module's app services as endpoints and runs the server.
 */
using QuaviNia.XTime.Personage;
using QuaviNia.XTime.Personage.Host;
using Volo.Abp.AspNetCore.Mvc;

var builder = WebApplication.CreateBuilder(args);
var application = await builder.Services.AddApplicationAsync<PersonageHostModule>();
var app = builder.Build();
await application.InitializeAsync(app.Services);
app.MapAppServices(typeof(PersonageApplicationModule).Assembly);
app.Run();
