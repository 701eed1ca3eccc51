/*
 * Admin service for personage records. It creates, updates, sets flags on, pages through and reads
 * these records. Alongside each personage it keeps three companion tables in step: one info row
 * holding the description, plus category link rows and speciality link rows. Writes go through
 * domain managers, whose entities are then passed to the matching repository to be stored. Update
 * loads by id, upserts the info row, and replaces both link sets wholesale. Reads map the entity
 * with ObjectMapper, then fill in the description and the id lists from the companion tables.
 */
using AutoMapper.Internal.Mappers;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using Volo.Abp;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Repositories;
using Volo.Abp.Threading;
using QuaviNia.XTime.Personage.Exceptions;
using QuaviNia.XTime.Personage.Person.Admin;
using QuaviNia.XTime.Personage.Person.Admin.Dtos;
using QuaviNia.XTime.Personage.Person.Manager;

namespace QuaviNia.XTime.Personage.Person
{
    /// <summary>
    /// Application service implementing the admin interface; every method keys the companion rows
    /// by the personage's Id and copies its TenantId onto them.
    /// </summary>
    public class PersonagesAdminAppService : PersonageAppService, IPersonagesAdminAppService
    {
        /// <summary>
        /// Each repository stores one table, and the manager of the same name builds or changes the
        /// entity that is then handed to that repository.
        /// </summary>
        private readonly IPersonagesRepository _personagesRepository;
        private readonly IPersonageInfosRepository _personageInfosRepository;
        private readonly IPersonageCategoriesRepository _personageCategoriesRepository;
        private readonly IPersonageSpecialitiesRepository _personageSpecialitiesRepository;
        private readonly PersonagesManager _personagesManager;
        private readonly PersonageInfosManager _personageInfosManager;
        private readonly PersonageCategoriesManager _personageCategoriesManager;
        private readonly PersonageSpecialitiesManager _personageSpecialitiesManager;

        // 添加日志对象
        private readonly ILogger<PersonagesAdminAppService> _log;

        public PersonagesAdminAppService(
            IPersonagesRepository personagesRepository,
            PersonagesManager personagesManager,
            PersonageInfosManager personageInfosManager,
            IPersonageInfosRepository personageInfosRepository,
            IPersonageCategoriesRepository personageCategoriesRepository,
            PersonageCategoriesManager personageCategoriesManager,
            IPersonageSpecialitiesRepository personageSpecialitiesRepository,
            PersonageSpecialitiesManager personageSpecialitiesManager,
            ILogger<PersonagesAdminAppService> log

            )
        {
            _personagesRepository = personagesRepository;
            _personagesManager = personagesManager;
            _personageInfosManager = personageInfosManager;
            _personageInfosRepository = personageInfosRepository;
            _personageCategoriesRepository = personageCategoriesRepository;
            _personageCategoriesManager = personageCategoriesManager;
            _personageSpecialitiesRepository = personageSpecialitiesRepository;
            _personageSpecialitiesManager = personageSpecialitiesManager;
            _log = log;
        }

        /// <summary>
        /// 创建角色人物
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public async Task<PersonagesCreateResponseDto> CreateAsync(PersonagesCreateDto input)
        {
            // The manager builds the entity from the input. ChannelId is set only here, because
            // UpdateAsync never passes a channel.
            var model = await _personagesManager.CreateAsync(
                channelId: input.ChannelId,
                code: input.Code,
                title: input.Title,
                titleEn: input.TitleEn,
                jobTitle: input.JobTitle,
                thumb: input.Thumb,
                image: input.Image,
                phone: input.Phone,
                provinceId: input.ProvinceId,
                cityId: input.CityId,
                countyId: input.CountyId,
                synopsis: input.Synopsis,
                isTop: input.IsTop,
                isHot: input.IsHot,
                virtualViewCount: input.VirtualViewCount,
                virtualFavoriteCount: input.VirtualFavoriteCount,
                virtualShareCount: input.VirtualShareCount,
                seoTitle: input.SEOTitle,
                SEODescription: input.SEODescription,
                SEOKeywords: input.SEOKeywords,
                sort: input.Sort,
                status: input.Status

                ).ConfigureAwait(false);

            // InsertAsync returns the stored entity. Reassigning model means the Id and TenantId
            // read below come from the inserted instance.
            model = await _personagesRepository.InsertAsync(model).ConfigureAwait(false);

            // Looks for an existing info row before creating one, so a personage keeps at most one
            // info row through this path; for a new Id the lookup normally finds nothing.
            var info = await _personageInfosRepository.FirstOrDefaultAsync(x => x.PersonageId == model.Id).ConfigureAwait(false);
            if (info == null)
            {
                // The info row copies the personage's TenantId and Id so later lookups by
                // PersonageId find it.
                info = await _personageInfosManager.CreateAsync(model.TenantId, model.Id, description: input.Description).ConfigureAwait(false);
                info = await _personageInfosRepository.InsertAsync(info).ConfigureAwait(false);
            }

            // A null or empty list skips this block, and the personage gets no category links.
            // Each listed id, repeats included, yields its own link row; for example, [A, A] gives
            // two rows.
            if (input.CategoryIds != null && input.CategoryIds.Any())
            {
                var categories = new List<PersonageCategories>();

                foreach (var categoryId in input.CategoryIds)
                {
                    var category = await _personageCategoriesManager.CreateAsync(model.TenantId, model.Id, categoryId).ConfigureAwait(false);
                    categories.Add(category);
                }
                // All link entities are built first and then inserted in a single batch call.
                await _personageCategoriesRepository.InsertManyAsync(categories).ConfigureAwait(false);
            }

            // Same rules as categories: null or empty adds nothing, and each listed id becomes one
            // link row.
            if (input.SpecialityIds != null && input.SpecialityIds.Any())
            {
                var specialities = new List<PersonageSpecialities>();
                foreach (var specialityId in input.SpecialityIds)
                {
                    var speciality = await _personageSpecialitiesManager.CreateAsync(model.TenantId, model.Id, specialityId).ConfigureAwait(false);
                    specialities.Add(speciality);
                }
                await _personageSpecialitiesRepository.InsertManyAsync(specialities).ConfigureAwait(false);
            }


            // Maps the stored entity to the response DTO.
            var result = ObjectMapper.Map<Personages, PersonagesCreateResponseDto>(model);
            return result;
        }


        /// <summary>
        /// 更新角色人物
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        /// <exception cref="DataNotExistsErrorException"></exception>
        public async Task<PersonagesUpdateResponseDto> UpdateAsync(Guid id, PersonagesUpdateDto input)
        {

            // Logs the id before the lookup, so a failed request still leaves a trace of which id
            // was asked for.
            _log.LogInformation($"PersonagesAdminAppService-UpdateAsync,id:{id}");
            var model = await _personagesRepository.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
            // An unknown id stops the update before any table is touched and raises
            // DataNotExistsErrorException with the name "model".
            if (model == null)
            {
                _log.LogInformation("PersonagesAdminAppService-UpdateAsync,model == null");
                throw new DataNotExistsErrorException(nameof(model));
            }

            // The manager applies the input fields to the loaded entity. ChannelId is not among
            // them, so a personage stays in the channel it was created in.
            model = await _personagesManager.UpdateAsync(
                model: model,
                code: input.Code,
                title: input.Title,
                titleEn: input.TitleEn,
                jobTitle: input.JobTitle,
                thumb: input.Thumb,
                image: input.Image,
                phone: input.Phone,
                provinceId: input.ProvinceId,
                cityId: input.CityId,
                countyId: input.CountyId,
                synopsis: input.Synopsis,
                isTop: input.IsTop,
                isHot: input.IsHot,
                virtualViewCount: input.VirtualViewCount,
                virtualFavoriteCount: input.VirtualFavoriteCount,
                virtualShareCount: input.VirtualShareCount,
                seoTitle: input.SEOTitle,
                SEODescription: input.SEODescription,
                SEOKeywords: input.SEOKeywords,
                sort: input.Sort,
                status: input.Status

                ).ConfigureAwait(false);

            // Upserts the info row: it creates one if none exists for this personage, otherwise it
            // overwrites the description and saves it.
            var info = await _personageInfosRepository.FirstOrDefaultAsync(x => x.PersonageId == model.Id).ConfigureAwait(false);
            if (info == null)
            {
                info = await _personageInfosManager.CreateAsync(model.TenantId, model.Id, description: input.Description).ConfigureAwait(false);
                info = await _personageInfosRepository.InsertAsync(info).ConfigureAwait(false);
            }
            else
            {
                info.SetDescription(input.Description);
                info = await _personageInfosRepository.UpdateAsync(info).ConfigureAwait(false);
            }

            // Replace semantics: the new link entities are built first, then every existing link
            // for this personage is deleted, then the new set is inserted. For example, stored {A,
            // B} and input [B, C] leave rows for B and C only.
            if (input.CategoryIds != null && input.CategoryIds.Any())
            {
                var categories = new List<PersonageCategories>();

                foreach (var categoryId in input.CategoryIds)
                {
                    var category = await _personageCategoriesManager.CreateAsync(model.TenantId, model.Id, categoryId).ConfigureAwait(false);
                    categories.Add(category);
                }

                // DeleteDirectAsync removes the matching rows by predicate in the database,
                // without loading them as entities first.
                await _personageCategoriesRepository.DeleteDirectAsync(x => x.PersonageId == model.Id).ConfigureAwait(false);
                await _personageCategoriesRepository.InsertManyAsync(categories).ConfigureAwait(false);
            }
            else
            {
                // A null or empty CategoryIds clears all of the personage's category links instead
                // of leaving them as they were.
                await _personageCategoriesRepository.DeleteDirectAsync(x => x.PersonageId == model.Id).ConfigureAwait(false);
            }

            // Specialities follow the same delete-then-insert replacement as categories.
            if (input.SpecialityIds != null && input.SpecialityIds.Any())
            {
                var specialities = new List<PersonageSpecialities>();
                foreach (var specialityId in input.SpecialityIds)
                {
                    var speciality = await _personageSpecialitiesManager.CreateAsync(model.TenantId, model.Id, specialityId).ConfigureAwait(false);
                    specialities.Add(speciality);
                }

                await _personageSpecialitiesRepository.DeleteDirectAsync(x => x.PersonageId == model.Id).ConfigureAwait(false);
                await _personageSpecialitiesRepository.InsertManyAsync(specialities).ConfigureAwait(false);
            }
            else
            {
                // A null or empty SpecialityIds removes every speciality link of this personage.
                await _personageSpecialitiesRepository.DeleteDirectAsync(x => x.PersonageId == model.Id).ConfigureAwait(false);
            }

            // Maps the updated entity to the response DTO.
            var result = ObjectMapper.Map<Personages, PersonagesUpdateResponseDto>(model);
            return result;
        }

        /// <summary>
        /// 更新是否推荐
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        /// <exception cref="DataNotExistsErrorException"></exception>
        public async Task UpdateIsHotAsync(Guid id, PersonagesUpdateIsHotDto input)
        {
            // Missing ids raise DataNotExistsErrorException, as in UpdateAsync.
            var model = await _personagesRepository.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
            if (model == null)
            {
                throw new DataNotExistsErrorException(nameof(model));
            }
            // When the stored flag already equals the requested value, the method returns without
            // writing anything.
            if (model.IsHot == input.IsHot)
            {
                return;
            }

            // Sets the flag through the entity method and then saves the entity.
            model.SetIsHot(input.IsHot);
            model = await _personagesRepository.UpdateAsync(model).ConfigureAwait(false);
            return;
        }

        /// <summary>
        /// 更新是否置顶
        /// </summary>
        /// <param name="id"></param>
        /// <param name="input"></param>
        /// <returns></returns>
        /// <exception cref="DataNotExistsErrorException"></exception>
        public async Task UpdateIsTopAsync(Guid id, PersonagesUpdateIsTopDto input)
        {
            // Same flow as UpdateIsHotAsync, for the IsTop flag: load, throw if missing, skip if
            // unchanged, otherwise set and save.
            var model = await _personagesRepository.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
            if (model == null)
            {
                throw new DataNotExistsErrorException(nameof(model));
            }
            if (model.IsTop == input.IsTop)
            {
                return;
            }

            model.SetIsTop(input.IsTop);
            model = await _personagesRepository.UpdateAsync(model).ConfigureAwait(false);
            return;
        }


        /// <summary>
        /// 分页查询
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public virtual async Task<PagedResultDto<PersonagesPageResponseDto>> GetPageAsync(PersonagesPageRequestDto input)
        {
            // Converts the page request into ABP's paging DTO. MaxResultCount is the page size and
            // SkipCount comes from the request's own GetSkipCount.
            var pagedAndSortedResultRequestDto = new PagedAndSortedResultRequestDto();
            pagedAndSortedResultRequestDto.MaxResultCount = input.PageSize;
            pagedAndSortedResultRequestDto.SkipCount = input.GetSkipCount();
            // The queryable is only composed from here on. Nothing runs against the database until
            // Count and ToList below.
            var queryable = (await _personagesRepository.GetQueryableAsync().ConfigureAwait(false));

            //基础过滤
            var queryableNoKeyWord = queryable.Where(personage => personage.ChannelId == input.ChannelId);
            // A null IsHot means no filter on that flag; true or false keeps only the matching
            // rows. IsTop below works the same way.
            if (input.IsHot.HasValue)
            {
                queryableNoKeyWord = queryableNoKeyWord.Where(x => x.IsHot == input.IsHot);
            }
            if (input.IsTop.HasValue)
            {
                queryableNoKeyWord = queryableNoKeyWord.Where(x => x.IsTop == input.IsTop);
            }
            // Both null and Guid.Empty mean no category filter. Otherwise the personages are
            // joined to their link rows and kept where the link's CategoryId matches. A personage
            // is returned once for each matching link row.
            if (input.CategoryId != null && input.CategoryId != Guid.Empty)
            {
                var queryableCategories = (await _personageCategoriesRepository.GetQueryableAsync().ConfigureAwait(false));
                queryableNoKeyWord = queryableNoKeyWord.Join(queryableCategories, personage => personage.Id, personageCategory => personageCategory.PersonageId, (personage, personageCategory) => new
                {
                    personage,
                    personageCategory
                }).Where(x => x.personageCategory.CategoryId == input.CategoryId).Select(h => h.personage);
            }

            //关键字查找
            var queryableAll = queryableNoKeyWord.WhereIf(!string.IsNullOrEmpty(input.Keyword), x => x.Title.Contains(input.Keyword));
            //总记录
            var totalCount = queryableAll.Count();
            //分页查询
            var pageDatas = queryableAll.PageBy(pagedAndSortedResultRequestDto).ToList();
            //转换
            var pageDtos = ObjectMapper.Map<List<Personages>, List<PersonagesPageResponseDto>>(pageDatas);
            //分页返回页
            var result = new PagedResultDto<PersonagesPageResponseDto>(
                totalCount,
                pageDtos
                );
            return result;
        }


        /// <summary>
        /// 获取角色人物详情
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        /// <exception cref="DataNotExistsErrorException"></exception>
        public virtual async Task<PersonagesDto> GetAsync(Guid id)
        {
            // An unknown id raises DataNotExistsErrorException; here it carries the name "id"
            // rather than "model".
            var model = await _personagesRepository.FirstOrDefaultAsync(x => x.Id == id).ConfigureAwait(false);
            if (model == null)
            {
                throw new DataNotExistsErrorException(nameof(id));
            }

            var dto = ObjectMapper.Map<Personages, PersonagesDto>(model);
            // The description is copied only when an info row exists; otherwise the DTO keeps
            // whatever the mapping put there.
            var info = await _personageInfosRepository.FirstOrDefaultAsync(x => x.PersonageId == id).ConfigureAwait(false);
            if (info != null)
            {
                dto.Description = info.Description;
            }

            // CategoryIds is overwritten only when at least one link row exists; with none, the
            // DTO keeps its mapped value.
            var personageCategories = await (_personageCategoriesRepository.GetListAsync(x => x.PersonageId == id)).ConfigureAwait(false);
            if (personageCategories != null && personageCategories.Any())
            {
                dto.CategoryIds = personageCategories.Select(x => x.CategoryId).ToList();
            }

            // SpecialityIds follows the same rule: it is replaced only when the personage has
            // speciality links.
            var personageSpecialities = await (_personageSpecialitiesRepository.GetListAsync(x => x.PersonageId == id)).ConfigureAwait(false);
            if (personageSpecialities.Any())
            {
                dto.SpecialityIds = personageSpecialities.Select(x => x.SpecialityId).ToList();
            }
            return dto;
        }
    }
}
