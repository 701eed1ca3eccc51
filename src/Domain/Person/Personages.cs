/*
 * The person aggregate root, with a Guid id. It keeps real and virtual counts in separate fields.
 * SetIsHot and SetIsTop each change only their own flag, unlike PersonagesManager.UpdateAsync,
 * which rewrites every editable field.
 */
using System;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace QuaviNia.XTime.Personage.Person
{
    /// <summary>
    /// 人员基本信息
    /// </summary>
    public class Personages : AggregateRoot<Guid>
    {
        public Guid? TenantId { get; set; }
        public Guid ChannelId { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public string TitleEn { get; set; }
        /// <summary>
        /// Comma-separated job titles.
        /// </summary>
        public string JobTitle { get; set; }
        public string Thumb { get; set; }
        public string Image { get; set; }
        public string Phone { get; set; }
        public Guid? ProvinceId { get; set; }
        public Guid? CityId { get; set; }
        public Guid? CountyId { get; set; }
        public string Synopsis { get; set; }
        public bool IsTop { get; set; }
        public bool IsHot { get; set; }
        /// <summary>
        /// The managers never set these, so a new person starts with all three at 0.
        /// </summary>
        public int ViewCount { get; set; }
        public int FavoriteCount { get; set; }
        public int ShareCount { get; set; }
        public int VirtualViewCount { get; set; }
        public int VirtualFavoriteCount { get; set; }
        public int VirtualShareCount { get; set; }
        public string SEOTitle { get; set; }
        public string SEODescription { get; set; }
        public string SEOKeywords { get; set; }
        public int Sort { get; set; }
        public bool Status { get; set; }
        /// <summary>
        /// Set from the local clock whenever an object is built. When EF Core loads a row, the
        /// stored value then replaces it.
        /// </summary>
        public DateTime CreationTime { get; set; } = DateTime.Now;

        public void SetIsHot(bool isHot)
        {
            IsHot = isHot;
        }

        public void SetIsTop(bool isTop)
        {
            IsTop = isTop;
        }
    }

    public interface IPersonagesRepository : IRepository<Personages, Guid>
    {
    }
}
