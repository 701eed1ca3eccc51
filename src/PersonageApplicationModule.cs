/*
 * Module that wires up the personage application layer. It depends on the domain, contracts, Site
 * and CMS application modules, and registers AutoMapper profiles found by scanning this module's
 * assembly.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.AutoMapper;
using Volo.Abp.Application;
using Volo.Abp.Modularity;
using QuaviNia.XTime.CMS;
using QuaviNia.XTime.Site;

namespace QuaviNia.XTime.Personage;

[DependsOn(
    typeof(PersonageDomainModule),
    typeof(PersonageApplicationContractsModule),
    typeof(AbpDddApplicationModule),
    typeof(AbpAutoMapperModule),
    typeof(SiteApplicationModule),
    typeof(CMSApplicationModule)
    )]
public class PersonageApplicationModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // This context type matches the ObjectMapperContext set in PersonageAppService.
        context.Services.AddAutoMapperObjectMapper<PersonageApplicationModule>();
        Configure<AbpAutoMapperOptions>(options =>
        {
            // With validate set to false, unmapped members are not reported when the maps are
            // added.
            options.AddMaps<PersonageApplicationModule>(validate: false);
        });
    }
}
