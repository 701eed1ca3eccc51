/*
 * Link row from a person to one category, with an optional tenant. The context keys it by both ids
 * together, which the key class also carries, and its repository has no single-id lookup.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Personage.Person
{
    /// <summary>
    /// 人员栏目
    /// </summary>
    public class PersonageCategories : Entity
    {
        public Guid? TenantId { get; set; }
        public Guid PersonageId { get; set; }
        public Guid CategoryId { get; set; }
    }

    public class PersonageCategoriesKey
    {
        public Guid PersonageId { get; set; }
        public Guid CategoryId { get; set; }
    }

    public interface IPersonageCategoriesRepository : IRepository<PersonageCategories>
    {
    }
}
