/*
 * Admin operations for specialities: create, update, fetch one, and page through those of a
 * channel. Create and update pass the input fields to SpecialitiesManager, then persist the entity
 * it returns through the repository. Reads go straight to the repository. Update and get throw
 * DataNotExistsErrorException when no row has the given id. Each result is mapped to a DTO with
 * ObjectMapper.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using QuaviNia.XTime.Personage.Exceptions;
using QuaviNia.XTime.Personage.Person.Admin;
using QuaviNia.XTime.Personage.Person.Admin.Dtos;
using Volo.Abp.Application.Dtos;
using Volo.Abp.AutoMapper;
using Microsoft.AspNetCore.Authorization;
using Microsoft.Extensions.Configuration;
using QuaviNia.XTime.Personage.Person.Manager;
using Microsoft.Extensions.Caching.Distributed;
using QuaviNia.XTime.CMS.Manager;
using QuaviNia.XTime.Site.Site;

namespace QuaviNia.XTime.Personage.Person
{
    public class SpecialitiesAdminAppService : PersonageAppService, ISpecialitiesAdminAppService
    {
        private readonly ISpecialitiesRepository _specialitiesRepository;
        private readonly SpecialitiesManager _specialitiesManager;

        public SpecialitiesAdminAppService(
            ISpecialitiesRepository specialitiesRepository,
            SpecialitiesManager specialitiesManager) 
        { 
            _specialitiesRepository = specialitiesRepository;
            _specialitiesManager = specialitiesManager;
        }

        public async Task<SpecialitiesCreateResponseDto> CreateAsync(SpecialitiesCreateDto input)
        {
            Specialities model;
            // The manager builds the entity from the input. The insert runs only after it returns,
            // so an exception from the manager leaves nothing inserted.
            model = await _specialitiesManager.CreateAsync(
                input.ChannelId, input.Code, input.Title, input.Synopsis, input.ICO,
                input.Thumb, input.Sort, input.Status);

            model = await _specialitiesRepository.InsertAsync(model);

            return ObjectMapper.Map<Specialities, SpecialitiesCreateResponseDto>(model);

        }

        public async Task<SpecialitiesUpdateResponseDto> UpdateAsync(Guid id, SpecialitiesUpdateDto input)
        {
            Specialities model;
            // The lookup comes first, so an unknown id throws before the manager is called and
            // nothing is written.
            model = await _specialitiesRepository.FirstOrDefaultAsync(x => x.Id == id);
            if(model == null)
            {
                throw new DataNotExistsErrorException(nameof(id));
            }

            // The manager applies the new values to the loaded entity. ChannelId is not among the
            // values passed here.
            model = await _specialitiesManager.UpdateAsync(model,
                input.Code, input.Title, input.Synopsis, input.ICO,
                input.Thumb, input.Sort, input.Status);

            // The entity returned by the repository, not the input, is what gets mapped into the
            // response.
            model = await _specialitiesRepository.UpdateAsync(model);

            return ObjectMapper.Map<Specialities, SpecialitiesUpdateResponseDto>(model);
        }

        public virtual async Task<SpecialitiesDto> GetAsync(Guid id)
        {
            Specialities model = await _specialitiesRepository.FirstOrDefaultAsync(x => x.Id == id);
            if(model == null)
            {
                throw new DataNotExistsErrorException(nameof(model));
            }

            return ObjectMapper.Map<Specialities, SpecialitiesDto>(model);

        }

        /// <summary>
        /// Pages the specialities of one channel, optionally narrowed by status and a title
        /// keyword.
        /// </summary>
        public virtual async Task<PagedResultDto<SpecialitiesPageResponseDto>> GetPageAsync(SpecialitiesPageRequestDto input)
        {
            var requestDto = new PagedAndSortedResultRequestDto
            {
                MaxResultCount = input.PageSize,
                SkipCount = input.GetSkipCount()
            };

            #region 条件

            var queryable = await _specialitiesRepository.GetQueryableAsync();

            // The channel filter is always applied, unlike the Status and Keyword filters below. A
            // request with no matching ChannelId returns a zero count and an empty page.
            queryable = queryable.Where(specialities => specialities.ChannelId == input.ChannelId);

            queryable = queryable
                .WhereIf(input.Status.HasValue, x => x.Status == input.Status)
                .WhereIf(!string.IsNullOrEmpty(input.Keyword),
                    x => x.Title.Contains(input.Keyword));

            #endregion

            // The count runs on the filtered but unpaged query, so it reports matches across all
            // pages.
            long totalCount = queryable.Count();

            // Ordered by Sort, then Id, so pages neither overlap nor skip rows.
            var query = queryable.OrderByDescending(x => x.Sort).ThenBy(x => x.Id).PageBy(requestDto);

            var items = query.ToList();

            // The DTO list keeps the query order: highest Sort first, ties broken by ascending Id.
            var dtos = ObjectMapper.Map<List<Specialities>, List<SpecialitiesPageResponseDto>>(items);


            return new PagedResultDto<SpecialitiesPageResponseDto>(
               totalCount, dtos);
        }



    }
}
