// Stand-in for the maker's Site module (QuaviNia.XTime.Site, not served): its categories and their repository
// on the program's one DbContext.
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace QuaviNia.XTime.Site
{
    public class SiteApplicationModule : AbpModule
    {
    }
}

namespace QuaviNia.XTime.Site.Site
{
    public class Categories : AggregateRoot<Guid>
    {
        public string Title { get; set; }
    }

    public interface ICategoriesRepository : IRepository<Categories, Guid>
    {
    }

    public class CategoriesRepository(DbContext dbContext) : EfCoreRepository<Categories, Guid>(dbContext), ICategoriesRepository;
}
