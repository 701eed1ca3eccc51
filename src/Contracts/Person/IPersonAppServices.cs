/*
 * Marker contracts for the person-side app services: persons (admin and public), their info,
 * category, speciality and top-detail rows, and specialities (plain and admin). Each one derives
 * from IApplicationService, ABP's marker for application services.
 */
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Personage.Person
{
    public interface IPersonagesAppService : IApplicationService
    {
    }

    public interface IPersonagesPublicAppService : IApplicationService
    {
    }

    public interface IPersonageInfosAppService : IApplicationService
    {
    }

    public interface IPersonageCategoriesAppService : IApplicationService
    {
    }

    public interface IPersonageSpecialitiesAppService : IApplicationService
    {
    }

    public interface IPersonageTopDetailsAppService : IApplicationService
    {
    }

    public interface ISpecialitiesAppService : IApplicationService
    {
    }

    public interface ISpecialitiesAdminAppService : IApplicationService
    {
    }
}

namespace QuaviNia.XTime.Personage.Person.Admin
{
    /// <summary>
    /// This one sits in the Admin namespace, unlike ISpecialitiesAdminAppService above.
    /// </summary>
    public interface IPersonagesAdminAppService : IApplicationService
    {
    }
}
