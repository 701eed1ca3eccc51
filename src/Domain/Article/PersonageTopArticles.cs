/*
 * A Top article row pairs a person with an article and is keyed by both ids; a separate class
 * carries that key pair. Its repository has no single-id lookup.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Personage.Article
{
    /// <summary>
    /// 人员置顶文章
    /// </summary>
    public class PersonageTopArticles : Entity
    {
        public Guid? TenantId { get; set; }
        public Guid PersonageId { get; set; }
        public Guid ArticleId { get; set; }
    }

    public class PersonageTopArticlesKey
    {
        public Guid PersonageId { get; set; }
        public Guid ArticleId { get; set; }
    }

    public interface IPersonageTopArticlesRepository : IRepository<PersonageTopArticles>
    {
    }
}
