/*
 * Admin-side creation of a personage together with its dependent rows, in a single call. The
 * personages manager builds the entity from the input fields, and it is inserted first. The
 * TenantId and Id of the returned entity are then passed to the info, category and speciality
 * managers, so these child rows can only be built after that insert. The info row is always
 * created, while category and speciality links are created only when their ID lists are given. The
 * result is the personage entity mapped to a response DTO.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp;
using QuaviNia.XTime.Personage.Person;
using QuaviNia.XTime.Personage.Person.Manager;
using QuaviNia.XTime.Personage.Person.Admin;
using QuaviNia.XTime.Personage.Person.Admin.Dtos;

namespace QuaviNia.XTime.Personage.Personage
{
    /// <summary>
    /// Marked RemoteService(false), so ABP does not generate an API endpoint for it.
    /// </summary>
    [RemoteService(false)]
    public class PersonagesAdminAppService : PersonageAppService, IPersonagesAdminAppService
    {
    /// <summary>
    /// Each of the four tables has a repository, which persists rows, and a manager, which builds
    /// the entity before it is inserted.
    /// </summary>
    private readonly IPersonagesRepository _personagesRepository;
    private readonly IPersonageInfosRepository _personageInfosRepository;
    private readonly IPersonageCategoriesRepository _personageCategoriesRepository;
    private readonly IPersonageSpecialitiesRepository _personageSpecialitiesRepository;
    private readonly PersonagesManager _personagesManager;
    private readonly PersonageInfosManager _personageInfosManager;
    private readonly PersonageCategoriesManager _personageCategoriesManager;
    private readonly PersonageSpecialitiesManager _personageSpecialitiesManager;

        public PersonagesAdminAppService(
            IPersonagesRepository personagesRepository,
            PersonagesManager personagesManager,
            PersonageInfosManager personageInfosManager,
            IPersonageInfosRepository personageInfosRepository,
            IPersonageCategoriesRepository personageCategoriesRepository,
            PersonageCategoriesManager personageCategoriesManager,
            IPersonageSpecialitiesRepository personageSpecialitiesRepository,
            PersonageSpecialitiesManager personageSpecialitiesManager)
        {
            _personagesRepository = personagesRepository;
            _personagesManager = personagesManager;
            _personageInfosManager = personageInfosManager;
            _personageInfosRepository = personageInfosRepository;
            _personageCategoriesRepository = personageCategoriesRepository;
            _personageCategoriesManager = personageCategoriesManager;
            _personageSpecialitiesRepository = personageSpecialitiesRepository;
            _personageSpecialitiesManager = personageSpecialitiesManager;
        }

        public async Task<PersonagesCreateResponseDto> CreateAsync(PersonagesCreateDto input)
        {
            // Only the scalar fields of the input go to the manager. Description, CategoryIds and
            // SpecialityIds are handled separately below.
            var model = await _personagesManager.CreateAsync(
            input.ChannelId, input.Code, input.Title, input.Thumb, input.Image, input.Phone, input.ProvinceId, input.CityId, input.CountyId, input.Synopsis, input.IsTop, input.IsHot, input.VirtualViewCount, input.VirtualFavoriteCount, input.VirtualShareCount, input.SEOTitle, input.SEODescription, input.SEOKeywords, input.Sort, input.Status
        );

            // The entity returned by InsertAsync replaces model, so all later steps use that
            // instance's TenantId and Id.
            model = await _personagesRepository.InsertAsync(model);

            // Exactly one info row is created per personage, holding the input's Description; it
            // carries the same tenant as the personage.
            var info = await _personageInfosManager.CreateAsync(
                model.TenantId, model.Id, input.Description
            );

            info = await _personageInfosRepository.InsertAsync(info);
            
            // A null or empty CategoryIds list skips link creation entirely. IDs are passed
            // through as given, so a list such as [a, a] sends a twice to the manager.
            if (input.CategoryIds != null && input.CategoryIds.Any())
            {
                var categories = new List<PersonageCategories>();
                // Links are built one at a time through the manager and collected, then saved in
                // one InsertManyAsync call after the loop.
                foreach (var categoryId in input.CategoryIds)
                {
                    var category = await _personageCategoriesManager.CreateAsync(
                        model.TenantId, model.Id, categoryId
                    );
                    categories.Add(category);
                }
                await _personageCategoriesRepository.InsertManyAsync(categories);
            }
            
            // Same pattern as categories: a null or empty SpecialityIds list creates no links, and
            // otherwise each ID is built and then all are inserted together.
            if (input.SpecialityIds != null && input.SpecialityIds.Any())
            {
                var specialities = new List<PersonageSpecialities>();
                foreach (var specialityId in input.SpecialityIds)
                {
                    var speciality = await _personageSpecialitiesManager.CreateAsync(
                        model.TenantId, model.Id, specialityId
                    );
                    specialities.Add(speciality);
                }
                await _personageSpecialitiesRepository.InsertManyAsync(specialities);
            }
            
            // Only the inserted personage entity is mapped; the info, category and speciality rows
            // are not passed to the mapper.
            return ObjectMapper.Map<Personages, PersonagesCreateResponseDto>(model);
            
        }
    }
}
