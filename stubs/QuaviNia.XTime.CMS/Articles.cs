// Stand-in for the maker's CMS module (QuaviNia.XTime.CMS, not served): its articles, their category and tag links,
// and their repositories on the program's one DbContext.
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using QuaviNia.XTime.CMS.Article;

namespace QuaviNia.XTime.CMS
{
    public class CMSApplicationModule : AbpModule
    {
    }
}

namespace QuaviNia.XTime.CMS.Article
{
    public class Articles : AggregateRoot<Guid>
    {
        public string Title { get; set; }

        public string Name { get; set; }

        public string Intro { get; set; }

        public string Content { get; set; }
    }

    public class ArticleCategories : Entity
    {
        public Guid ArticleId { get; set; }

        public Guid CategoryId { get; set; }
    }

    public class ArticleTags : Entity
    {
        public Guid ArticleId { get; set; }

        public Guid TagId { get; set; }
    }
}

namespace QuaviNia.XTime.CMS.Manager
{
    public interface IArticlesRepository : IRepository<Articles, Guid>
    {
    }

    public interface IArticleCategoriesRepository : IRepository<ArticleCategories>
    {
    }

    public interface IArticleTagsRepository : IRepository<ArticleTags>
    {
    }

    public class ArticlesRepository(DbContext dbContext) : EfCoreRepository<Articles, Guid>(dbContext), IArticlesRepository;

    public class ArticleCategoriesRepository(DbContext dbContext) : EfCoreRepository<ArticleCategories>(dbContext), IArticleCategoriesRepository;

    public class ArticleTagsRepository(DbContext dbContext) : EfCoreRepository<ArticleTags>(dbContext), IArticleTagsRepository;
}
