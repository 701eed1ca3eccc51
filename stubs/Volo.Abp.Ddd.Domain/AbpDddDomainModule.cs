// Stand-in for Volo.Abp.Ddd.Domain (not served here): the module and the domain service base.
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.Domain
{
    public class AbpDddDomainModule : AbpModule
    {
    }
}

namespace Volo.Abp.Domain.Services
{
    public abstract class DomainService : ITransientDependency
    {
    }
}
