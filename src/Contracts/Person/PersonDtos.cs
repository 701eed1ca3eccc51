/*
 * Shared person shapes, plus the shapes for info, category and speciality rows. Each set nests
 * update, then create, then read. Create adds what is fixed once a row exists: a person's
 * ChannelId, or a row's person and linked ids. Read adds values the caller does not supply, such
 * as a person's Id, the real counts and the creation time.
 */
using System;

namespace QuaviNia.XTime.Personage.Person.Dtos
{
    public class PersonagesUpdateDto
    {
        public string Code { get; set; }
        public string Title { get; set; }
        public string TitleEn { get; set; }
        /// <summary>
        /// One string here, while the admin and public page rows carry a list.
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
        /// The virtual counts are editable. ViewCount, FavoriteCount and ShareCount appear only in
        /// the read shape.
        /// </summary>
        public int VirtualViewCount { get; set; }
        public int VirtualFavoriteCount { get; set; }
        public int VirtualShareCount { get; set; }
        public string SEOTitle { get; set; }
        public string SEODescription { get; set; }
        public string SEOKeywords { get; set; }
        public int Sort { get; set; }
        public bool Status { get; set; }
    }

    public class PersonagesCreateDto : PersonagesUpdateDto
    {
        public Guid ChannelId { get; set; }
    }

    public class PersonagesDto : PersonagesCreateDto
    {
        public Guid Id { get; set; }
        public Guid? TenantId { get; set; }
        public int ViewCount { get; set; }
        public int FavoriteCount { get; set; }
        public int ShareCount { get; set; }
        public DateTime CreationTime { get; set; }
    }

    public class PersonageInfosUpdateDto
    {
        public string Description { get; set; }
    }

    public class PersonageInfosCreateDto : PersonageInfosUpdateDto
    {
        /// <summary>
        /// TenantId sits on the info create shape, while the link rows carry it on their update
        /// shape.
        /// </summary>
        public Guid? TenantId { get; set; }
        public Guid PersonageId { get; set; }
    }

    public class PersonageInfosDto : PersonageInfosCreateDto
    {
    }

    /// <summary>
    /// A link row's keys stay as they were made; only TenantId changes.
    /// </summary>
    public class PersonageCategoriesUpdateDto
    {
        public Guid? TenantId { get; set; }
    }

    public class PersonageCategoriesCreateDto : PersonageCategoriesUpdateDto
    {
        public Guid PersonageId { get; set; }
        public Guid CategoryId { get; set; }
    }

    public class PersonageCategoriesDto : PersonageCategoriesCreateDto
    {
    }

    public class PersonageSpecialitiesUpdateDto
    {
        public Guid? TenantId { get; set; }
    }

    public class PersonageSpecialitiesCreateDto : PersonageSpecialitiesUpdateDto
    {
        public Guid PersonageId { get; set; }
        public Guid SpecialityId { get; set; }
    }

    public class PersonageSpecialitiesDto : PersonageSpecialitiesCreateDto
    {
    }
}
