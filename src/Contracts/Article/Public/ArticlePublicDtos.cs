/*
 * Request and response shapes for the public paged list of a person's articles. The request adds
 * optional filters to the paging base. Each row carries the article's text fields, plus its
 * categories and tags as id-and-label pairs.
 */
using System;
using System.Collections.Generic;

namespace QuaviNia.XTime.Personage.Article.Public.Dtos
{
    public class PersonageArticlesPageRequestDto : PageRequestDto
    {
        public Guid? PersonageId { get; set; }
        public bool? Status { get; set; }
        public bool? Audit { get; set; }
        /// <summary>
        /// Strategy is not nullable, unlike the other filters, so it defaults to 无 when the caller
        /// does not set it.
        /// </summary>
        public ArticlesStrategyEnum Strategy { get; set; }
        public int? Type { get; set; }
        public Guid? AuditUserId { get; set; }
        public bool? Top { get; set; }
        public string Keyword { get; set; }
    }

    public class PersonageArticlesPageResponseDto
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
        public string Name { get; set; }
        public string Intro { get; set; }
        public List<PersonageArticlesPageResponseDtoCategory> Categories { get; set; }
        public List<PersonageArticlesPageResponseDtoTag> Tags { get; set; }
    }

    public class PersonageArticlesPageResponseDtoCategory
    {
        public Guid Id { get; set; }
        public string Title { get; set; }
    }

    public class PersonageArticlesPageResponseDtoTag
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
    }
}
