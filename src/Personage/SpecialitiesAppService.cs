/*
 * CRUD application service for Specialities entities keyed by Guid, built on the standard ABP
 * CrudAppService. The base carries out all get, list, create, update and delete logic against the
 * repository passed to it. This class only sets the permission names each operation checks, and it
 * stores its own reference to the same repository.
 */
using System;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Domain.Repositories;
using Microsoft.AspNetCore.Authorization;
using QuaviNia.XTime.Personage.Person;
using QuaviNia.XTime.Personage.Person.Admin.Dtos;

namespace QuaviNia.XTime.Personage.Personage
{
    public class SpecialitiesAppService : CrudAppService<Specialities, SpecialitiesDto, Guid, PagedAndSortedResultRequestDto, SpecialitiesCreateDto, SpecialitiesUpdateDto>,
        ISpecialitiesAppService
    {
        private readonly ISpecialitiesRepository _repository;

        /// <summary>
        /// Reading a single item and listing share one permission, while create, update and delete
        /// each require a separate child permission.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Personage.Specialities";
        protected override string GetListPolicyName { get; set; } = "Personage.Specialities";
        protected override string CreatePolicyName { get; set; } = "Personage.Specialities.Create";
        protected override string UpdatePolicyName { get; set; } = "Personage.Specialities.Update";
        protected override string DeletePolicyName { get; set; } = "Personage.Specialities.Delete";
        

        /// <summary>
        /// The repository goes to the base, which uses it for every CRUD operation.
        /// </summary>
        public SpecialitiesAppService(ISpecialitiesRepository repository)
            : base(repository)
        {
            _repository = repository;
        }
    }

}
