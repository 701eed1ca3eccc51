/*
 * Declares the domain module on top of ABP's DDD module, and an empty class naming the
 * localization resource.
 */
using Volo.Abp.Domain;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Personage
{
    [DependsOn(typeof(AbpDddDomainModule))]
    public class PersonageDomainModule : AbpModule
    {
    }
}

namespace QuaviNia.XTime.Personage.Localization
{
    public class PersonageResource
    {
    }
}
