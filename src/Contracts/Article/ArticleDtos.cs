/*
 * Transfer shapes for articles, for Top article rows and for Top detail rows. Each create shape
 * adds the two key ids to an update shape that carries only TenantId. Each read shape is the
 * create shape unchanged.
 */
using System;

namespace QuaviNia.XTime.Personage.Article.Dtos
{
    public class ArticlesDto
    {
    }

    public class ArticlesCreateDto
    {
    }

    public class ArticlesUpdateDto
    {
    }

    public class PersonageTopArticlesUpdateDto
    {
        public Guid? TenantId { get; set; }
    }

    public class PersonageTopArticlesCreateDto : PersonageTopArticlesUpdateDto
    {
        public Guid PersonageId { get; set; }
        public Guid ArticleId { get; set; }
    }

    public class PersonageTopArticlesDto : PersonageTopArticlesCreateDto
    {
    }

    public class PersonageTopDetailsUpdateDto
    {
        public Guid? TenantId { get; set; }
    }

    public class PersonageTopDetailsCreateDto : PersonageTopDetailsUpdateDto
    {
        public Guid PersonageId { get; set; }
        public Guid CategoryId { get; set; }
    }

    public class PersonageTopDetailsDto : PersonageTopDetailsCreateDto
    {
    }
}
