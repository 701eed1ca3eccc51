/*
 * Public AutoMapper mappings for personages. In these mappings each displayed counter is the real
 * count plus a virtual count, and JobTitle is either split into a list or passed through
 * unchanged.
 */
using AutoMapper;
using System;

using QuaviNia.XTime.Personage.Person.Public.Dtos;
 

namespace QuaviNia.XTime.Personage
{
    public class PersonagePublicApplicationAutoMapperProfile : Profile
    {
        /// <summary>
        /// In the page response, JobTitle splits on commas with empty entries dropped, and each
        /// count adds its virtual counterpart, e.g. ViewCount 10 plus VirtualViewCount 90 shows
        /// 100.
        /// </summary>
        public PersonagePublicApplicationAutoMapperProfile()
        {
            /* You can configure your AutoMapper mapping configuration here.
             * Alternatively, you can split your mapping configurations
             * into multiple profile classes for a better organization. */
            CreateMap<Person.Personages, PersonagesPageResponseDto>(MemberList.Source)
                .ForMember(x => x.JobTitle, opt => opt.MapFrom(src => src.JobTitle.Split(',', StringSplitOptions.RemoveEmptyEntries).ToList()))
                .ForMember(x => x.ViewCount, opt => opt.MapFrom(src => src.ViewCount + src.VirtualViewCount))
                .ForMember(x => x.FavoriteCount, opt => opt.MapFrom(src => src.FavoriteCount + src.VirtualFavoriteCount))
                .ForMember(x => x.ShareCount, opt => opt.MapFrom(src => src.ShareCount + src.VirtualShareCount));

            // The detail DTO applies the same count sums but keeps JobTitle as the original
            // comma-separated string.
            CreateMap<Person.Personages, PersonagesDto>(MemberList.Source)
                .ForMember(x => x.JobTitle, opt => opt.MapFrom(src => src.JobTitle))
                .ForMember(x => x.ViewCount, opt => opt.MapFrom(src => src.ViewCount + src.VirtualViewCount))
                .ForMember(x => x.FavoriteCount, opt => opt.MapFrom(src => src.FavoriteCount + src.VirtualFavoriteCount))
                .ForMember(x => x.ShareCount, opt => opt.MapFrom(src => src.ShareCount + src.VirtualShareCount));



          
        }
    }
}
