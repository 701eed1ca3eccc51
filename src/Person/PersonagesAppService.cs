/*
 * Provides create, read, update, delete and paged listing of Personages records keyed by Guid,
 * with all of that behaviour inherited from ABP's CrudAppService. The constructor hands the
 * repository to the base class, which runs every operation through it. The policy-name overrides
 * set which permission each operation checks before it runs.
 */
using System;
using AutoMapper.Internal.Mappers;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Personage.Exceptions;
using Microsoft.Extensions.Logging;
using Volo.Abp.Authorization;
using Volo.Abp.Domain;
using QuaviNia.XTime.Personage.Person.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Personage.Person;
using Volo.Abp.Threading;

namespace QuaviNia.XTime.Personage.Person
{
    /// <summary>
    /// 人员基本信息
    /// </summary>

    
    public class PersonagesAppService : CrudAppService<
            Personages, //The Personages entity
            PersonagesDto, //Used to show personages
            Guid, //Primary key of the Personages entity
            PagedAndSortedResultRequestDto, //Used for paging/sorting
            PersonagesCreateDto, //Used to create a new personage
            PersonagesUpdateDto
        >, IPersonagesAppService //implement the IPersonagesAppService
    {
        private readonly IPersonagesRepository _personagesRepository;//声明仓储

        /// <summary>
        /// Reading one record and listing records share the same permission, while each of the
        /// three writing operations needs its own child permission.
        /// </summary>
        protected override string GetPolicyName { get; set; } = "Personage.Personages";
        protected override string GetListPolicyName { get; set; } = "Personage.Personages";
        protected override string CreatePolicyName { get; set; } = "Personage.Personages.Create";
        protected override string UpdatePolicyName { get; set; } = "Personage.Personages.Update";
        protected override string DeletePolicyName { get; set; } = "Personage.Personages.Delete";

        /// <summary>
        /// The same repository instance goes to the base class and to the typed field.
        /// </summary>
        public PersonagesAppService(IPersonagesRepository personagesRepository)
            : base(personagesRepository)
        {
            _personagesRepository = personagesRepository; //Inject IPersonagesRepository
        }
    }
}
