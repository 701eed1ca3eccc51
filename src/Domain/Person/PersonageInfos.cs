/*
 * One description row per person, keyed by the person id alone. SetDescription replaces the text
 * as given, including null.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Personage.Person
{
    /// <summary>
    /// 人员详细信息, one row per person.
    /// </summary>
    public class PersonageInfos : Entity
    {
        public Guid? TenantId { get; set; }
        public Guid PersonageId { get; set; }
        public string Description { get; set; }

        public void SetDescription(string description)
        {
            Description = description;
        }
    }

    public class PersonageInfosKey
    {
        public Guid PersonageId { get; set; }
    }

    public interface IPersonageInfosRepository : IRepository<PersonageInfos>
    {
    }
}
