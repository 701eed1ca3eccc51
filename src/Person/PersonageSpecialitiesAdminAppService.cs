/*
 * Admin-side application service for personage specialities that receives an
 * IPersonageSpecialitiesRepository through its constructor and keeps it in a read-only field,
 * taking the rest of its behaviour from PersonageAppService.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using Volo.Abp.Authorization;
using Volo.Abp.Domain;
using QuaviNia.XTime.Personage;
using QuaviNia.XTime.Personage.Person.Admin.Dtos;
using QuaviNia.XTime.Personage.Person;

namespace QuaviNia.XTime.Personage.Person;

/// <summary>
/// 人员特长
/// </summary>
public class PersonageSpecialitiesAdminAppService : PersonageAppService, IPersonageSpecialitiesAppService
{
    /// <summary>
    /// Assigned once in the constructor and not changed afterwards.
    /// </summary>
    private readonly IPersonageSpecialitiesRepository _personageSpecialitiesRepository;

    public PersonageSpecialitiesAdminAppService(IPersonageSpecialitiesRepository personageSpecialitiesRepository)
    {
        _personageSpecialitiesRepository = personageSpecialitiesRepository;
    }
}
