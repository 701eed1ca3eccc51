/*
 * Serves a public, paged list of articles that are linked to personages, filtered by fields of the
 * link rows and by a keyword. GetPageAsync joins articles to their link rows, applies the optional
 * filters, then counts and pages distinct articles ordered by Id before mapping them to DTOs. It
 * then fills each DTO's categories through the article-category link table and the site categories
 * repository. It fills each DTO's tags from a joined tags query, matching both by article Id. The
 * constructor sets the six repositories once and GetPageAsync only reads them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AutoMapper;
using QuaviNia.XTime.CMS.Manager;
using QuaviNia.XTime.Personage.Article.Public;
using QuaviNia.XTime.Personage.Article.Public.Dtos;

namespace QuaviNia.XTime.Personage.Article
{
    public class PersonageArticlesPublicAppService : PersonageAppService, IPersonageArticlesPublicAppService
    {
        private readonly IPersonageArticlesRepository _personageArticlesRepository;
        private readonly IArticlesRepository _articlesRepository;
        private readonly Person.IPersonagesRepository _personagesRepository;
        private readonly IArticleCategoriesRepository _articleCategoriesRepository;
        private readonly Site.Site.ICategoriesRepository _categoriesRepository;
        private readonly IArticleTagsRepository _articleTagsRepository;


        public PersonageArticlesPublicAppService(
            IPersonageArticlesRepository personageArticlesRepository,
            IArticlesRepository articlesRepository,
            Person.IPersonagesRepository personagesRepository,
            IArticleCategoriesRepository articleCategoriesRepository,
            Site.Site.ICategoriesRepository categoriesRepository,
            IArticleTagsRepository articleTagsRepository)
        {
            _personageArticlesRepository = personageArticlesRepository;
            _articlesRepository = articlesRepository;
            _personagesRepository = personagesRepository;
            _articleCategoriesRepository = articleCategoriesRepository;
            _categoriesRepository = categoriesRepository;
            _articleTagsRepository = articleTagsRepository;
        }

        /// <summary>
        /// For a PageSize of 10 and a skip count of 20 from GetSkipCount, PageBy returns the 21st
        /// to 30th distinct matching articles by Id.
        /// </summary>
        public virtual async Task<PagedResultDto<PersonageArticlesPageResponseDto>> GetPageAsync(PersonageArticlesPageRequestDto input)
        {
            var requestDto = new PagedAndSortedResultRequestDto
            {
                MaxResultCount = input.PageSize,
                SkipCount = input.GetSkipCount()
            };

            #region 条件

            // These calls only build queryables. Nothing runs against the store until Count or
            // ToList below.
            var articlesQuery = await _articlesRepository.GetQueryableAsync();
            var articleCategoriesQuery = await _articleCategoriesRepository.GetQueryableAsync();
            var articleTagsQuery = await _articleTagsRepository.GetQueryableAsync();

            var personageArticlesQuery = await _personageArticlesRepository.GetQueryableAsync();
            // The inner join keeps only articles with a link row; an article with several link rows
            // is joined once per link and made one row again before counting.
            var queryable = from articles in articlesQuery
                            join personageArticles in personageArticlesQuery
                            on articles.Id equals personageArticles.ArticleId
                            select new
                            {
                                articles,
                                personageArticles
                            };

            // A null PersonageId applies no personage filter, so links of every personage are
            // included.
            if (input.PersonageId.HasValue)
            {
                queryable = queryable.Where(s => s.personageArticles.PersonageId == input.PersonageId);
            }

            // Each WhereIf adds its filter only when its condition holds, so unset fields do not
            // narrow the result. Strategy filters unless it equals 无. The keyword matches a
            // substring of Title, Intro or Content.
            queryable = queryable
                .WhereIf(input.Status.HasValue, x => x.personageArticles.Status == input.Status)
                .WhereIf(input.Audit.HasValue, x => x.personageArticles.Audit == input.Audit)
                .WhereIf(input.Strategy != ArticlesStrategyEnum.无, x => x.personageArticles.Strategy == input.Strategy)
                .WhereIf(input.Type.HasValue, x => x.personageArticles.Type == input.Type)
                .WhereIf(input.AuditUserId.HasValue, x => x.personageArticles.AuditUserId == input.AuditUserId)
                .WhereIf(input.Top.HasValue, x => x.personageArticles.Top == input.Top)
                .WhereIf(!string.IsNullOrEmpty(input.Keyword),
                    x => x.articles.Title.Contains(input.Keyword) || x.articles.Intro.Contains(input.Keyword) || x.articles.Content.Contains(input.Keyword));

            // The count runs before paging, over each matching article once.
            long totalCount = queryable.Select(s => s.articles).Distinct().Count();

            // Each article once, in a fixed order, so pages neither overlap nor skip rows.
            var query = queryable.Select(s => s.articles).Distinct().OrderBy(s => s.Id).PageBy(requestDto);

            // The paged query executes here, returning at most PageSize article entities.
            var items = query.ToList();

            // The DTOs keep the order of items, so the per-DTO lookups below line up with the page
            // order.
            var dtos = ObjectMapper.Map<List<CMS.Article.Articles>, List<PersonageArticlesPageResponseDto>>(items);


            #endregion

            #region 栏目

            // These are the Ids of the current page only, so the category lookup covers just the
            // articles being returned.
            var articleIds = items.Select(x => x.Id).ToList();

            // One query loads all category links of the page. An empty page yields an empty list,
            // and the later steps then do nothing.
            var articleCategories = await AsyncExecuter.ToListAsync(articleCategoriesQuery
                .Where(s => articleIds.Contains(s.ArticleId)));

            //获取分类ID
            var categoryIds = articleCategories.Select(s => s.CategoryId).ToList();

            // Duplicate category Ids from articles sharing a category do not duplicate rows, since
            // Contains only tests membership.
            var categories = await _categoriesRepository.GetListAsync(s => categoryIds.Contains(s.Id));

            // This step runs in memory on the loaded lists. An article with no category link gets
            // an empty Categories list, not null.
            dtos.ForEach(x =>
            {
                var thisCategories = articleCategories
                .Where(s => s.ArticleId == x.Id)
                .Select(s => s.CategoryId)
                .ToList();

                var items = categories
                .Where(s => thisCategories.Contains(s.Id))
                .Select(s => new PersonageArticlesPageResponseDtoCategory
                {
                    Id = s.Id,
                    Title = s.Title
                }).ToList();

                x.Categories = items;
            });

            #endregion

            #region 标签

            // The query joins tag link rows to rows of the articles repository on TagId. For each
            // pairing it keeps the link's ArticleId as Id, plus the matched row's Id and Name.
            var tagsQuery = from articleTags in await _articleTagsRepository.GetQueryableAsync()
                            join article in await _articlesRepository.GetQueryableAsync() on articleTags.TagId equals article.Id
                            select new { Id = articleTags.ArticleId, Tag = new { article.Id, article.Name } };
            // The pairings load in one query. The loop below matches them to each DTO by
            // ArticleId.
            var tags = tagsQuery.ToList();
            dtos.ForEach(x =>
            {
                // An article with no matching pairing gets an empty Tags list.
                var items = tags
                            .Where(s => s.Id == x.Id)
                            .Select(s => new PersonageArticlesPageResponseDtoTag
                            {
                                Id = s.Tag.Id,
                                Name = s.Tag.Name,
                            }).ToList();  
                x.Tags = items;

            });


            #endregion


            // totalCount counts distinct matches across all pages, while dtos holds only the
            // current page.
            return new PagedResultDto<PersonageArticlesPageResponseDto>(
               totalCount, dtos);
        }

    }
}
