/*
 * Serves create, read, update, delete and list for pinned-article entities identified by a
 * composite key of PersonageId and ArticleId, on top of ABP's AbstractKeyCrudAppService. The base
 * class calls the key-matching fetch and delete defined here, and both go through the injected
 * repository. Each operation is guarded by its own permission policy name.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using System.Linq;
using System.Linq.Expressions;
using QuaviNia.XTime.Personage.Article.Dtos;

namespace QuaviNia.XTime.Personage.Article
{
    /// <summary>
    /// App service for pinned articles keyed by PersonageTopArticlesKey; lookup and delete match the
    /// whole key, and the default order is by PersonageId.
    /// </summary>
    public class PersonageTopArticlesAppService : AbstractKeyCrudAppService<PersonageTopArticles, PersonageTopArticlesDto, PersonageTopArticlesKey, PagedAndSortedResultRequestDto, PersonageTopArticlesCreateDto, PersonageTopArticlesUpdateDto>, IPersonageTopArticlesAppService
    {
        /// <summary>
        /// Same instance handed to the base constructor, held with its specific type so
        /// WithDetailsAsync and predicate deletes can be called.
        /// </summary>
        private readonly IPersonageTopArticlesRepository _repository;

        /// <summary>
        /// Get and GetList share one policy, and writes need suffixed ones, so read permission
        /// alone grants no changes.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Personage.PersonageTopArticles";
        protected override string GetListPolicyName { get; set; } = "Personage.PersonageTopArticles";
        protected override string CreatePolicyName { get; set; } = "Personage.PersonageTopArticles.Create";
        protected override string UpdatePolicyName { get; set; } = "Personage.PersonageTopArticles.Update";
        protected override string DeletePolicyName { get; set; } = "Personage.PersonageTopArticles.Delete";


        public PersonageTopArticlesAppService(IPersonageTopArticlesRepository repository)
            : base(repository)
        {
            _repository = repository;
        }
        protected override async Task DeleteByIdAsync(PersonageTopArticlesKey id)
        {
            // Key (PersonageId 5, ArticleId 9) removes only that pair and keeps person 5's other
            // pinned articles.
            await _repository.DeleteAsync(e => e.PersonageId == id.PersonageId && e.ArticleId == id.ArticleId);
        }

        /// <summary>
        /// WithDetailsAsync returns the query with related data included, so the entity found here
        /// carries it.
        /// </summary>
        protected override async Task<PersonageTopArticles> GetEntityByIdAsync(PersonageTopArticlesKey id)
        {
            // Null when no row has this key.
            return await AsyncExecuter.FirstOrDefaultAsync((await _repository.WithDetailsAsync().ConfigureAwait(false)).Where(e => e.PersonageId == id.PersonageId && e.ArticleId == id.ArticleId)).ConfigureAwait(false);
        }

        protected override IQueryable<PersonageTopArticles> ApplyDefaultSorting(IQueryable<PersonageTopArticles> query)
        {
            // Rows with equal PersonageId have no defined order among themselves, so paging
            // through them may not be stable.
            return query.OrderBy(e => e.PersonageId);
        }
    }
}
