/*
 * Link row from a person to an article, with status, audit, strategy, type and top values. It has
 * no single id, so the context keys it by the person id and article id together.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Personage.Article
{
    /// <summary>
    /// 人员文章: links a person to a CMS article.
    /// </summary>
    public class PersonageArticles : Entity
    {
        public Guid PersonageId { get; set; }
        public Guid ArticleId { get; set; }
        public bool Status { get; set; }
        public bool Audit { get; set; }
        public ArticlesStrategyEnum Strategy { get; set; }
        public int Type { get; set; }
        public Guid? AuditUserId { get; set; }
        public bool Top { get; set; }
    }

    public enum ArticlesStrategyEnum
    {
        无 = 0
    }

    public interface IPersonageArticlesRepository : IRepository<PersonageArticles>
    {
    }
}
