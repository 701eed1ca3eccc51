/*
 * AutoMapper mappings between the personage module's entities and its DTOs. For each entity the
 * three-way pattern is the same: entity to read DTO, and create and update DTOs back onto the
 * entity. The read maps use default destination checking, while the incoming maps pass
 * MemberList.Source, so each DTO member must have a matching entity member. A final map converts a
 * CMS article into this module's public article page response.
 */
using AutoMapper;

using QuaviNia.XTime.Personage.Article;
using QuaviNia.XTime.Personage.Article.Dtos;
using QuaviNia.XTime.Personage.Person;
using QuaviNia.XTime.Personage.Person.Dtos;

namespace QuaviNia.XTime.Personage
{
    public class PersonageApplicationAutoMapperProfile : Profile
    {
        public PersonageApplicationAutoMapperProfile()
        {
            /* You can configure your AutoMapper mapping configuration here.
             * Alternatively, you can split your mapping configurations
             * into multiple profile classes for a better organization. */ 
            CreateMap<Person.Personages, PersonagesDto>();
            // Incoming personage DTOs fill an entity; with MemberList.Source, any DTO member
            // lacking a destination is reported by validation.
            CreateMap<PersonagesCreateDto, Person.Personages>(MemberList.Source);
            CreateMap<PersonagesUpdateDto, Person.Personages>(MemberList.Source);
            CreateMap<PersonageInfos, PersonageInfosDto>(); 
            CreateMap<PersonageInfosCreateDto, PersonageInfos>(MemberList.Source);
            CreateMap<PersonageInfosUpdateDto, PersonageInfos>(MemberList.Source);
            CreateMap<PersonageSpecialities, PersonageSpecialitiesDto>(); 
            CreateMap<PersonageSpecialitiesCreateDto, PersonageSpecialities>(MemberList.Source);
            CreateMap<PersonageSpecialitiesUpdateDto, PersonageSpecialities>(MemberList.Source);
            // The link entity between personage and category maps to and from the DTOs used by the
            // categories service.
            CreateMap<PersonageCategories, PersonageCategoriesDto>(); 
            CreateMap<PersonageCategoriesCreateDto, PersonageCategories>(MemberList.Source);
            CreateMap<PersonageCategoriesUpdateDto, PersonageCategories>(MemberList.Source);

            // Personage articles are exposed through the Articles DTOs of the Article namespace.
            CreateMap<PersonageArticles,ArticlesDto>();
            CreateMap<ArticlesCreateDto, PersonageArticles>(MemberList.Source);
            CreateMap<ArticlesUpdateDto, PersonageArticles>(MemberList.Source);

            // Top details and top articles follow the same read, create and update pattern.
            CreateMap<PersonageTopDetails, PersonageTopDetailsDto>();
            CreateMap<PersonageTopDetailsCreateDto, PersonageTopDetails>(MemberList.Source);
            CreateMap<PersonageTopDetailsUpdateDto, PersonageTopDetails>(MemberList.Source);
            CreateMap<PersonageTopArticles, PersonageTopArticlesDto>();
            CreateMap<PersonageTopArticlesCreateDto, PersonageTopArticles>(MemberList.Source);
            CreateMap<PersonageTopArticlesUpdateDto, PersonageTopArticles>(MemberList.Source);

            // Maps an article entity owned by the CMS module, which this module depends on, to the
            // public personage article page response.
            CreateMap<CMS.Article.Articles, Article.Public.Dtos.PersonageArticlesPageResponseDto>(MemberList.Source);
        }
    }
}
