/*
 * Registers the SQLite-backed context and exposes it as the plain DbContext that the repositories
 * ask for. It also creates the database schema when the application starts.
 */
using Microsoft.EntityFrameworkCore;
using QuaviNia.XTime.Personage.Host.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.AspNetCore.Mvc;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Personage.Host;

[DependsOn(
    typeof(PersonageApplicationModule),
    typeof(AbpAspNetCoreMvcModule)
    )]
public class PersonageHostModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // One SQLite file, named by ConnectionStrings:Default; the repositories of every module share the DbContext.
        context.Services.AddDbContext<PersonageDbContext>((services, options) =>
            options.UseSqlite(services.GetRequiredService<IConfiguration>().GetConnectionString("Default")));
        // The repositories take DbContext, so without this alias they could not be resolved.
        context.Services.AddScoped<DbContext>(services => services.GetRequiredService<PersonageDbContext>());
    }

    public override void OnApplicationInitialization(ApplicationInitializationContext context)
    {
        using var scope = context.ServiceProvider.CreateScope();
        // EnsureCreated builds the tables only when the database does not exist yet. A later
        // change to the model is not applied to an existing file.
        scope.ServiceProvider.GetRequiredService<PersonageDbContext>().Database.EnsureCreated();
    }
}
