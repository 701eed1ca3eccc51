/*
 * CRUD application service for the links between a personage and a category, keyed by a composite
 * PersonageId and CategoryId. It builds on the ABP AbstractKeyCrudAppService base, which handles
 * get, list, create, update and delete and checks the permission names set below. The overrides
 * tell the base how to find and delete one row by the two-part key, and how to order lists when
 * the request has no sorting.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Personage.Person;
using QuaviNia.XTime.Personage.Person.Dtos;

namespace QuaviNia.XTime.Personage.Personage
{
    /// <summary>
    /// RemoteService(false) stops ABP from exposing this service as an automatic API controller, so
    /// only in-process callers reach it.
    /// </summary>
    [RemoteService(false)]
    public class PersonageCategoriesAppService : AbstractKeyCrudAppService<PersonageCategories, PersonageCategoriesDto, PersonageCategoriesKey, PagedAndSortedResultRequestDto, PersonageCategoriesCreateDto, PersonageCategoriesUpdateDto>
        , IPersonageCategoriesAppService
    {
        private readonly IPersonageCategoriesRepository _repository;

        /// <summary>
        /// Get and list share one read permission, while create, update and delete each need their
        /// own child permission.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Personage.PersonageCategories";
        protected override string GetListPolicyName { get; set; } = "Personage.PersonageCategories";
        protected override string CreatePolicyName { get; set; } = "Personage.PersonageCategories.Create";
        protected override string UpdatePolicyName { get; set; } = "Personage.PersonageCategories.Update";
        protected override string DeletePolicyName { get; set; } = "Personage.PersonageCategories.Delete";

        public PersonageCategoriesAppService(IPersonageCategoriesRepository repository)
            : base(repository)
        {
            _repository = repository;

        }

        protected override Task DeleteByIdAsync(PersonageCategoriesKey id)
        {
            // Both key parts must match, so only the link for that exact personage and category
            // pair is deleted; the personage's other category links remain.
            return _repository.DeleteAsync(e => e.PersonageId == id.PersonageId && e.CategoryId == id.CategoryId);
        }

        protected override async Task<PersonageCategories> GetEntityByIdAsync(PersonageCategoriesKey id)
        {
            // WithDetailsAsync adds the repository's configured detail includes, and
            // FirstOrDefaultAsync yields null when no row matches both key parts.
            var queryable = await _repository.WithDetailsAsync();
            return await AsyncExecuter.FirstOrDefaultAsync(
                queryable.Where(e => e.PersonageId == id.PersonageId && e.CategoryId == id.CategoryId));
        }

        protected override IQueryable<PersonageCategories> ApplyDefaultSorting(IQueryable<PersonageCategories> query)
        {
            // The base falls back to this order when the request gives no sorting; links that
            // share a PersonageId have no fixed order among themselves.
            return query.OrderBy(e => e.PersonageId);
        }

    }
}
