// Stand-in for Volo.Abp.Ddd.Application (not served here): the app service base, its module and the query executer.
using Microsoft.AspNetCore.Http;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Authorization;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Modularity;
using Volo.Abp.ObjectMapping;

namespace Volo.Abp.Application
{
    public class AbpDddApplicationModule : AbpModule
    {
    }
}

namespace Volo.Abp.Linq
{
    // Runs the queries of EF Core's repositories asynchronously.
    public class AsyncQueryableExecuter : ISingletonDependency
    {
        public Task<T> FirstOrDefaultAsync<T>(IQueryable<T> queryable) => queryable.FirstOrDefaultAsync();

        public Task<List<T>> ToListAsync<T>(IQueryable<T> queryable) => queryable.ToListAsync();

        public Task<int> CountAsync<T>(IQueryable<T> queryable) => queryable.CountAsync();
    }
}

namespace Volo.Abp.Application.Services
{
    public interface IApplicationService : IRemoteService
    {
    }

    public abstract class ApplicationService : IApplicationService, ITransientDependency
    {
        // Set by the program when it creates the service for a call.
        public IAbpLazyServiceProvider LazyServiceProvider { get; set; }

        protected Type LocalizationResource { get; set; }

        protected Type ObjectMapperContext { get; set; }

        protected IObjectMapper ObjectMapper => (IObjectMapper)LazyServiceProvider.LazyGetRequiredService(
            ObjectMapperContext == null ? typeof(IObjectMapper) : typeof(IObjectMapper<>).MakeGenericType(ObjectMapperContext));

        protected Linq.AsyncQueryableExecuter AsyncExecuter => LazyServiceProvider.LazyGetRequiredService<Linq.AsyncQueryableExecuter>();

        // Sign-in stand-in: a signed-in caller holds every permission.
        protected virtual Task CheckPolicyAsync(string policyName)
        {
            if (!string.IsNullOrEmpty(policyName) &&
                LazyServiceProvider.LazyGetRequiredService<IHttpContextAccessor>().HttpContext?.User.Identity?.IsAuthenticated != true)
            {
                throw new AbpAuthorizationException($"Authorization failed for the policy {policyName}.");
            }

            return Task.CompletedTask;
        }
    }
}
