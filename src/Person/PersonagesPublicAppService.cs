/*
 * Answers public read queries over personages using three injected repositories. GetPageAsync
 * builds one IQueryable from the personages repository and narrows it by channel, by the optional
 * hot and top flags, by an optional category through a join with the category-link rows, and by
 * keyword. It then counts the filtered rows, sorts and pages them, and maps the page to DTOs.
 * GetAsync loads a single personage by id, throws if it is absent, and fills the DTO's description
 * from the matching info row when one exists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain;
using Volo.Abp.Domain.Repositories;
using QuaviNia.XTime.Personage.Exceptions;
using QuaviNia.XTime.Personage.Person.Public.Dtos;

namespace QuaviNia.XTime.Personage.Person;

/// <summary>
/// 人员基本信息
/// </summary>
public class PersonagesPublicAppService : QuaviNia.XTime.Personage.PersonageAppService, IPersonagesPublicAppService
{
    private readonly IPersonagesRepository _personagesRepository;
    private readonly IPersonageCategoriesRepository _personageCategoriesRepository;
    private readonly IPersonageInfosRepository _personageInfosRepository;

    public PersonagesPublicAppService(IPersonagesRepository personagesRepository, IPersonageCategoriesRepository personageCategoriesRepository, IPersonageInfosRepository personageInfosRepository)
    {
        _personagesRepository = personagesRepository;
        _personageCategoriesRepository = personageCategoriesRepository;
        _personageInfosRepository = personageInfosRepository;
    }

    //分页查询人员集合
    public virtual async Task<PagedResultDto<PersonagesPageResponseDto>> GetPageAsync(PersonagesPageRequestDto input)
    {
        // Converts the request's page size and skip count into the ABP paging DTO that PageBy
        // consumes further down.
        var pageInput = new PagedAndSortedResultRequestDto
        {
            MaxResultCount = input.PageSize,
            SkipCount = input.GetSkipCount()
        };

        var queryable = await _personagesRepository.GetQueryableAsync();

        //栏目ID
        queryable = queryable.Where(personage => personage.ChannelId == input.ChannelId);

        //是否热门
        if (input.IsHot.HasValue)
            queryable = queryable.Where(x => x.IsHot == input.IsHot.Value);

        //是否推荐
        if (input.IsTop.HasValue)
            queryable = queryable.Where(x => x.IsTop == input.IsTop.Value);

        //关联栏目
        if (input.CategoryId != null && input.CategoryId != Guid.Empty)
        {
            var personageCategories = await _personageCategoriesRepository.GetQueryableAsync();
            // This inner join keeps only personages that have a link row for the requested
            // category, and it yields one result row per matching link.
            queryable = (from personage in queryable
                         join personageCategory in personageCategories
                         on personage.Id equals personageCategory.PersonageId
                         where personageCategory.CategoryId == input.CategoryId
                         select personage);
        }

        //关键字
        queryable = queryable.WhereIf(!string.IsNullOrEmpty(input.Keyword), x => x.Title.Contains(input.Keyword));

        //总条数
        var totalCount = queryable.Count();

        //分页并排序
        var models = queryable.OrderByDescending(x => x.Sort).ThenByDescending(x => x.CreationTime).PageBy(pageInput).ToList();

        //获取DTO
        var dtos = ObjectMapper.Map<List<Personages>, List<PersonagesPageResponseDto>>(models);

        // totalCount is taken before paging, so it counts every filtered row, while dtos holds at
        // most PageSize rows; for example, 45 matches with PageSize 20 give a totalCount of 45 and
        // no more than 20 items.
        return new PagedResultDto<PersonagesPageResponseDto>(
            totalCount,
            dtos
        );
    }

    /// <summary>
    /// 声明方法
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public virtual async Task<PersonagesDto> GetAsync(Guid id)
    {
        // A missing id yields null here rather than an exception, and the check below turns that
        // null into the domain error.
        var model = await _personagesRepository.FirstOrDefaultAsync(x=>x.Id == id);
        if (model == null)
        {
            throw new DataNotExistsErrorException(nameof(id));
        }
        var dto = ObjectMapper.Map<Personages, PersonagesDto>(model);
        // The description is stored in a separate info row keyed by PersonageId; if no such row
        // exists, the mapped description is left unchanged.
        var info = await _personageInfosRepository.FirstOrDefaultAsync(x => x.PersonageId== model.Id );
        if (info != null&& dto != null) {
            dto.Description = info.Description;
        }

        return dto;
    }
}
