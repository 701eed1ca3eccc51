/*
 * Admin shapes for persons and specialities. The person create, update and read shapes extend the
 * shared person shapes with the description text and with lists of linked category and speciality
 * ids, which the domain keeps in separate rows. The page shapes add filters to the paging base.
 * The speciality shapes nest update, then create (adds ChannelId), then read (adds Id).
 */
using System;
using System.Collections.Generic;

namespace QuaviNia.XTime.Personage.Person.Admin.Dtos
{
    /// <summary>
    /// This class has the same name as the shared class it extends, so the base is written with its
    /// namespace.
    /// </summary>
    public class PersonagesCreateDto : Person.Dtos.PersonagesCreateDto
    {
        public string Description { get; set; }
        /// <summary>
        /// The domain stores one PersonageCategories or PersonageSpecialities row per id in these
        /// lists.
        /// </summary>
        public List<Guid> CategoryIds { get; set; }
        public List<Guid> SpecialityIds { get; set; }
    }

    public class PersonagesUpdateDto : Person.Dtos.PersonagesUpdateDto
    {
        public string Description { get; set; }
        public List<Guid> CategoryIds { get; set; }
        public List<Guid> SpecialityIds { get; set; }
    }

    public class PersonagesCreateResponseDto : Person.Dtos.PersonagesDto
    {
    }

    public class PersonagesUpdateResponseDto : Person.Dtos.PersonagesDto
    {
    }

    /// <summary>
    /// Three read shapes named PersonagesDto exist (admin, public and shared); only the namespace
    /// tells them apart.
    /// </summary>
    public class PersonagesDto : Person.Dtos.PersonagesDto
    {
        public string Description { get; set; }
        public List<Guid> CategoryIds { get; set; }
        public List<Guid> SpecialityIds { get; set; }
    }

    /// <summary>
    /// Each of these carries a single flag, matching Personages.SetIsHot and SetIsTop, which change
    /// only that flag.
    /// </summary>
    public class PersonagesUpdateIsHotDto
    {
        public bool IsHot { get; set; }
    }

    public class PersonagesUpdateIsTopDto
    {
        public bool IsTop { get; set; }
    }

    public class PersonagesPageRequestDto : PageRequestDto
    {
        /// <summary>
        /// ChannelId is not nullable, unlike the other filters, so it always holds a value, the
        /// empty Guid when not given.
        /// </summary>
        public Guid ChannelId { get; set; }
        public bool? IsHot { get; set; }
        public bool? IsTop { get; set; }
        public Guid? CategoryId { get; set; }
        public string Keyword { get; set; }
    }

    public class PersonagesPageResponseDto
    {
        public Guid Id { get; set; }
        public Guid ChannelId { get; set; }
        public string Code { get; set; }
        public string Title { get; set; }
        public string TitleEn { get; set; }
        /// <summary>
        /// A list here, while the entity and the shared shapes hold one comma-separated string.
        /// </summary>
        public List<string> JobTitle { get; set; }
        public string Thumb { get; set; }
        public string Image { get; set; }
        public string Synopsis { get; set; }
        public bool IsTop { get; set; }
        public bool IsHot { get; set; }
        public int ViewCount { get; set; }
        public int FavoriteCount { get; set; }
        public int ShareCount { get; set; }
        public int Sort { get; set; }
        public bool Status { get; set; }
        public DateTime CreationTime { get; set; }
    }

    /// <summary>
    /// The update shape has no ChannelId, and SpecialitiesManager sets it only on create, so a
    /// speciality's channel is fixed once it exists.
    /// </summary>
    public class SpecialitiesUpdateDto
    {
        public string Code { get; set; }
        public string Title { get; set; }
        public string Synopsis { get; set; }
        public string ICO { get; set; }
        public string Thumb { get; set; }
        public int Sort { get; set; }
        public bool Status { get; set; }
    }

    public class SpecialitiesCreateDto : SpecialitiesUpdateDto
    {
        public Guid ChannelId { get; set; }
    }

    public class SpecialitiesDto : SpecialitiesCreateDto
    {
        public Guid Id { get; set; }
    }

    public class SpecialitiesCreateResponseDto : SpecialitiesDto
    {
    }

    public class SpecialitiesUpdateResponseDto : SpecialitiesDto
    {
    }

    public class SpecialitiesPageResponseDto : SpecialitiesDto
    {
    }

    public class SpecialitiesPageRequestDto : PageRequestDto
    {
        public Guid ChannelId { get; set; }
        public bool? Status { get; set; }
        public string Keyword { get; set; }
    }
}
