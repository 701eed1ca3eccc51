/*
 * Public-side counterpart of the admin specialities service, with the same base class and
 * interface, and with the specialities repository injected through the constructor and held in a
 * read-only field.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization;
using Volo.Abp.Domain;
using QuaviNia.XTime.Personage.Person.Public.Dtos;
using QuaviNia.XTime.Personage.Person;

namespace QuaviNia.XTime.Personage.Person;

/// <summary>
/// 人员特长
/// </summary>

public class PersonageSpecialitiesAppService : PersonageAppService, IPersonageSpecialitiesAppService
{
    private readonly IPersonageSpecialitiesRepository _repository;

    public PersonageSpecialitiesAppService(IPersonageSpecialitiesRepository repository)
    {
        _repository = repository;
    }
}
