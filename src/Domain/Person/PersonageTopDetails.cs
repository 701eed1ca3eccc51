/*
 * Top detail row pairing a person with a category, with an optional tenant. The context keys it by
 * both ids, so each pair has at most one row; the key class carries the same pair.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Personage.Person
{
    /// <summary>
    /// 人员置顶信息
    /// </summary>
    public class PersonageTopDetails : Entity
    {
        public Guid? TenantId { get; set; }
        public Guid PersonageId { get; set; }
        public Guid CategoryId { get; set; }
    }

    public class PersonageTopDetailsKey
    {
        public Guid PersonageId { get; set; }
        public Guid CategoryId { get; set; }
    }

    public interface IPersonageTopDetailsRepository : IRepository<PersonageTopDetails>
    {
    }
}
