/*
 * Link row from a person to one speciality, with an optional tenant. The context keys it by both
 * ids together, which the key class also carries.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Personage.Person
{
    /// <summary>
    /// 人员特长
    /// </summary>
    public class PersonageSpecialities : Entity
    {
        public Guid? TenantId { get; set; }
        public Guid PersonageId { get; set; }
        public Guid SpecialityId { get; set; }
    }

    public class PersonageSpecialitiesKey
    {
        public Guid PersonageId { get; set; }
        public Guid SpecialityId { get; set; }
    }

    public interface IPersonageSpecialitiesRepository : IRepository<PersonageSpecialities>
    {
    }
}
