/*
 * AutoMapper mappings for the admin DTOs of personages and specialities. Entity-to-DTO maps pass
 * MemberList.Source, so configuration validation checks that each entity member has a destination.
 * Two personage maps customise JobTitle: list responses receive it split, and the detail DTO
 * receives the raw string.
 */
using AutoMapper;
using QuaviNia.XTime.Personage.Person.Admin.Dtos;

namespace QuaviNia.XTime.Personage
{
    public class PersonageAdminApplicationAutoMapperProfile : Profile
    {
        public PersonageAdminApplicationAutoMapperProfile()
        {
            /* You can configure your AutoMapper mapping configuration here.
             * Alternatively, you can split your mapping configurations
             * into multiple profile classes for a better organization. */
            CreateMap<Person.Personages, PersonagesCreateResponseDto>(MemberList.Source);
            CreateMap<Person.Personages, PersonagesUpdateResponseDto>(MemberList.Source);
            // JobTitle is split on commas with empty entries dropped, e.g. "Actor,,Director"
            // becomes ["Actor", "Director"].
            CreateMap<Person.Personages, PersonagesPageResponseDto>(MemberList.Source)
                .ForMember(x => x.JobTitle, opt => opt.MapFrom(src => src.JobTitle.Split(',', StringSplitOptions.RemoveEmptyEntries).ToList()));
            // JobTitle is copied unchanged as the comma-separated string.
            CreateMap<Person.Personages, PersonagesDto>(MemberList.Source)
                .ForMember(x=>x.JobTitle,opt=>opt.MapFrom(src=>src.JobTitle)); 



            CreateMap<Person.Specialities, SpecialitiesUpdateResponseDto>(MemberList.Source)
;
            CreateMap<Person.Specialities, SpecialitiesCreateResponseDto>(MemberList.Source)
;
            CreateMap<Person.Specialities, SpecialitiesDto>(MemberList.Source)
            ;
            CreateMap<Person.Specialities, SpecialitiesPageResponseDto>(MemberList.Source)
;
            // Incoming create and update DTOs map onto the entity, checked against the DTO's own
            // members.
            CreateMap<SpecialitiesCreateDto, Person.Specialities>(MemberList.Source);
            CreateMap<SpecialitiesUpdateDto, Person.Specialities>(MemberList.Source);
 
        }
    }
}
