/*
 * Public personage service that keeps the personages repository but defines no operations of its
 * own beyond what PersonageAppService provides.
 */
using QuaviNia.XTime.Personage.Localization;
using QuaviNia.XTime.Personage.Person;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Personage.Personage
{
    public class PersonagesAppService : PersonageAppService, IPersonagesAppService
    {
        private readonly IPersonagesRepository _repository;

        public PersonagesAppService(IPersonagesRepository repository)
        {
            _repository = repository;
        }
    }
}
