/*
 * Application service for personage info records; the class declares no operations and only keeps
 * the injected repository.
 */
using Volo.Abp.Application.Dtos;

using QuaviNia.XTime.Personage.Person.Dtos;

namespace QuaviNia.XTime.Personage.Person;

public class PersonageInfosAppService : PersonageAppService,
     IPersonageInfosAppService
{
    private readonly IPersonageInfosRepository _repository;

    public PersonageInfosAppService(
        IPersonageInfosRepository repository)
    {
        _repository = repository;
    }
}
