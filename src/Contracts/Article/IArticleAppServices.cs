/*
 * Marker contracts for the person-article, top-article and public article app services, each
 * declared as an ABP application service.
 */
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Personage.Article
{
    public interface IPersonageArticlesAppService : IApplicationService
    {
    }

    public interface IPersonageTopArticlesAppService : IApplicationService
    {
    }
}

namespace QuaviNia.XTime.Personage.Article.Public
{
    public interface IPersonageArticlesPublicAppService : IApplicationService
    {
    }
}
