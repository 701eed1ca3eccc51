using AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using QuaviNia.XTime.Personage.Exceptions;
using QuaviNia.XTime.Personage.Host.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AutoMapper;
using Volo.Abp.Users;
using QuaviNia.XTime.Personage.Person.Host;
using QuaviNia.XTime.Personage.Person.Host.Dtos;
using QuaviNia.XTime.Personage.Common.Services;
using QuaviNia.XTime.Personage.Authorization.Host.ClaimIdentity.Services;
using QuaviNia.XTime.Personage.Person.Services;
using QuaviNia.XTime.Personage.App.Services;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Logging;
using QuaviNia.XTime.Personage.Common;
using QuaviNia.XTime.Personage.Person.Manager;

namespace QuaviNia.XTime.Personage.Person
{
    /// <summary>
    /// Public service for specialty entries; it only keeps the repository and declares no
    /// operations here.
    /// </summary>
    public class SpecialitiesAppService : PersonageAppService, ISpecialitiesAppService
    {
        private readonly ISpecialitiesRepository _repository;


        public SpecialitiesAppService(ISpecialitiesRepository repository)
        {
            _repository = repository;
        }

    }
}
