/*
 * Application service for specialities. It keeps an injected specialities repository in a
 * read-only field and defines no operations of its own. The create, update and paging operations
 * are in SpecialitiesAdminAppService.
 */
using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using QuaviNia.XTime.Personage.Exceptions;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AutoMapper;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using QuaviNia.XTime.Personage.Person.Manager;

namespace QuaviNia.XTime.Personage.Person
{
    public class SpecialitiesAppService : PersonageAppService, ISpecialitiesAppService
    {
        private readonly ISpecialitiesRepository _repository;


        public SpecialitiesAppService(ISpecialitiesRepository repository)
        {
            _repository = repository;
        }

    }
}
