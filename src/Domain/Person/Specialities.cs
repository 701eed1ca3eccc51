/*
 * A speciality aggregate root with a Guid id, tied to a channel. PersonageSpecialities rows link
 * persons to it by that id, and SpecialitiesManager sets every field.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Personage.Person
{
    /// <summary>
    /// 特长
    /// </summary>
    public class Specialities : AggregateRoot<Guid>
    {
        public Guid ChannelId { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public string Synopsis { get; set; }
        public string ICO { get; set; }
        public string Thumb { get; set; }
        public int Sort { get; set; }
        public bool Status { get; set; }
    }

    public interface ISpecialitiesRepository : IRepository<Specialities, Guid>
    {
    }
}
