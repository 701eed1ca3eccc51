/*
 * CRUD application service for the links between a personage and a speciality, keyed by a
 * composite PersonageId and SpecialityId. The ABP AbstractKeyCrudAppService base provides get,
 * list, create, update and delete, gated by the permission names below. The overrides teach the
 * base to find and delete one row by matching both key parts, and set the list order used when no
 * sorting is requested. It follows the same pattern as the category link service, with
 * SpecialityId as the second key part.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Personage.Person;
using QuaviNia.XTime.Personage.Person.Dtos;

namespace QuaviNia.XTime.Personage.Personage
{
    public class PersonageSpecialitiesAppService : AbstractKeyCrudAppService<PersonageSpecialities, PersonageSpecialitiesDto, PersonageSpecialitiesKey, PagedAndSortedResultRequestDto, PersonageSpecialitiesCreateDto, PersonageSpecialitiesUpdateDto>
        , IPersonageSpecialitiesAppService
    {
        private readonly IPersonageSpecialitiesRepository _repository;

        /// <summary>
        /// Reads share one permission, while each write operation has its own Create, Update or
        /// Delete child permission.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Personage.PersonageSpecialities";
        protected override string GetListPolicyName { get; set; } = "Personage.PersonageSpecialities";
        protected override string CreatePolicyName { get; set; } = "Personage.PersonageSpecialities.Create";
        protected override string UpdatePolicyName { get; set; } = "Personage.PersonageSpecialities.Update";
        protected override string DeletePolicyName { get; set; } = "Personage.PersonageSpecialities.Delete";

        public PersonageSpecialitiesAppService(IPersonageSpecialitiesRepository repository)
            : base(repository)
        {
            _repository = repository;

        }

        protected override Task DeleteByIdAsync(PersonageSpecialitiesKey id)
        {
            // Deletes only the row where both PersonageId and SpecialityId match, leaving the
            // personage's other speciality links intact.
            return _repository.DeleteAsync(e => e.PersonageId == id.PersonageId && e.SpecialityId == id.SpecialityId);
        }

        protected override async Task<PersonageSpecialities> GetEntityByIdAsync(PersonageSpecialitiesKey id)
        {
            // FirstOrDefaultAsync gives null when no link matches the pair; detail includes come
            // from WithDetailsAsync.
            var queryable = await _repository.WithDetailsAsync();
            return await AsyncExecuter.FirstOrDefaultAsync(
                queryable.Where(e => e.PersonageId == id.PersonageId && e.SpecialityId == id.SpecialityId));
        }

        protected override IQueryable<PersonageSpecialities> ApplyDefaultSorting(IQueryable<PersonageSpecialities> query)
        {
            // This is the default order when the request has no sorting; rows of one personage
            // keep no particular order among themselves.
            return query.OrderBy(e => e.PersonageId);
        }

    }
}
