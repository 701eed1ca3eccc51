/*
 * Three domain services, each building one row tied to a person: its info text, a link to one
 * category, or a link to one speciality. They only copy the given values into a new row and return
 * it at once. Nothing is checked or saved, so avoiding duplicates and storing the row are up to
 * the caller.
 */
using System;
using System.Threading.Tasks;
using Volo.Abp.Domain.Services;

namespace QuaviNia.XTime.Personage.Person.Manager
{
    /// <summary>
    /// Builds a person's description row.
    /// </summary>
    public class PersonageInfosManager : DomainService
    {
        public Task<PersonageInfos> CreateAsync(Guid? tenantId, Guid personageId, string description)
        {
            // The task is already complete when returned, since there is nothing to await.
            return Task.FromResult(new PersonageInfos { TenantId = tenantId, PersonageId = personageId, Description = description });
        }
    }

    /// <summary>
    /// Builds a person's category link.
    /// </summary>
    public class PersonageCategoriesManager : DomainService
    {
        public Task<PersonageCategories> CreateAsync(Guid? tenantId, Guid personageId, Guid categoryId)
        {
            return Task.FromResult(new PersonageCategories { TenantId = tenantId, PersonageId = personageId, CategoryId = categoryId });
        }
    }

    /// <summary>
    /// Builds a person's speciality link.
    /// </summary>
    public class PersonageSpecialitiesManager : DomainService
    {
        public Task<PersonageSpecialities> CreateAsync(Guid? tenantId, Guid personageId, Guid specialityId)
        {
            return Task.FromResult(new PersonageSpecialities { TenantId = tenantId, PersonageId = personageId, SpecialityId = specialityId });
        }
    }
}
