/*
 * CRUD application service for the info record of a personage, keyed by PersonageId alone. It uses
 * the ABP AbstractKeyCrudAppService base for get, list, create, update and delete. The base checks
 * the permission names set below, and the overrides tell it how to look up and delete by that key
 * and how to order lists. Unlike the categories and specialities services, it has no
 * RemoteService(false), so ABP may expose it remotely.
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
    public class PersonageInfosAppService : AbstractKeyCrudAppService<PersonageInfos, PersonageInfosDto, PersonageInfosKey, PagedAndSortedResultRequestDto, PersonageInfosCreateDto, PersonageInfosUpdateDto>
        , IPersonageInfosAppService
    {
        private readonly IPersonageInfosRepository _repository;

        protected override string GetPolicyName { get; set; } = "Personage.PersonageInfos";
        protected override string GetListPolicyName { get; set; } = "Personage.PersonageInfos";
        protected override string CreatePolicyName { get; set; } = "Personage.PersonageInfos.Create";
        protected override string UpdatePolicyName { get; set; } = "Personage.PersonageInfos.Update";
        protected override string DeletePolicyName { get; set; } = "Personage.PersonageInfos.Delete";

        public PersonageInfosAppService(IPersonageInfosRepository repository)
            : base(repository)
        {
            _repository = repository;

        }

        protected override Task DeleteByIdAsync(PersonageInfosKey id)
        {
            // The key has a single part, so this deletes every info row whose PersonageId matches,
            // not just one.
            return _repository.DeleteAsync(e => e.PersonageId == id.PersonageId);
        }

        protected override async Task<PersonageInfos> GetEntityByIdAsync(PersonageInfosKey id)
        {
            // Loads the record with the repository's detail includes; FirstOrDefaultAsync returns
            // null if the personage has no info row.
            var queryable = await _repository.WithDetailsAsync();
            return await AsyncExecuter.FirstOrDefaultAsync(
                queryable.Where(e => e.PersonageId == id.PersonageId));
        }

        protected override IQueryable<PersonageInfos> ApplyDefaultSorting(IQueryable<PersonageInfos> query)
        {
            // This is the default list order when the request supplies no sorting.
            return query.OrderBy(e => e.PersonageId);
        }

    }
}
