/*
 * Base class that gives personage application services their shared localization and
 * object-mapping setup.
 */
using QuaviNia.XTime.Personage.Localization;
using Volo.Abp.Application.Services;

namespace QuaviNia.XTime.Personage;

/* Inherit your application services from this class.
 */
public abstract class PersonageAppService : ApplicationService
{
    protected PersonageAppService()
    {
        // Derived services then resolve texts from PersonageResource and use the mapper registered
        // for PersonageApplicationModule.
        LocalizationResource = typeof(PersonageResource);
        ObjectMapperContext = typeof(PersonageApplicationModule);
    }
}
