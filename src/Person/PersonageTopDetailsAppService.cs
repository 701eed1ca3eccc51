using System;
using System.Linq;
using System.Threading.Tasks;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services;
using QuaviNia.XTime.Personage.Article.Dtos;

namespace QuaviNia.XTime.Personage.Person;

/// <summary>
/// 人员置顶信息
/// </summary>
public class PersonageTopDetailsAppService : AbstractKeyCrudAppService<
    PersonageTopDetails, //The PersonageTopDetails entity
    PersonageTopDetailsDto, //Used to show PersonageTopDetails
    PersonageTopDetailsKey,
    PagedAndSortedResultRequestDto, //Used for paging/sorting
    PersonageTopDetailsCreateDto, //Used to create a new PersonageTopDetails
    PersonageTopDetailsUpdateDto>, //Used to update a PersonageTopDetails
    IPersonageTopDetailsAppService
{
    private readonly IPersonageTopDetailsRepository _repository;

    /// <summary>
    /// Read and write actions on pinned entries are checked against these permission names.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "Personage.PersonageTopDetails";
    protected override string GetListPolicyName { get; set; } = "Personage.PersonageTopDetails";
    protected override string CreatePolicyName { get; set; } = "Personage.PersonageTopDetails.Create";
    protected override string UpdatePolicyName { get; set; } = "Personage.PersonageTopDetails.Update";
    protected override string DeletePolicyName { get; set; } = "Personage.PersonageTopDetails.Delete";

    public PersonageTopDetailsAppService(IPersonageTopDetailsRepository repository)
        : base(repository)
    {
        _repository = repository; //Inject IPersonageTopDetailsRepository
    }

    /// <summary>
    /// Deletes the pinned entry with this key.
    /// </summary>
    protected override async Task DeleteByIdAsync(PersonageTopDetailsKey id)
    {
        await _repository.DeleteAsync(e => e.PersonageId == id.PersonageId && e.CategoryId == id.CategoryId);
    }

    /// <summary>
    /// Loads with details and picks the row with this key.
    /// </summary>
    protected override async Task<PersonageTopDetails> GetEntityByIdAsync(PersonageTopDetailsKey id)
    {
        var query = (await _repository.WithDetailsAsync()).Where(e => e.PersonageId == id.PersonageId && e.CategoryId == id.CategoryId);

        return await AsyncExecuter.FirstOrDefaultAsync(query);
    }

    /// <summary>
    /// Keeps list paging stable by ordering on PersonageId when the request gives no sort.
    /// </summary>
    protected override IQueryable<PersonageTopDetails> ApplyDefaultSorting(IQueryable<PersonageTopDetails> query)
    {
        return query.OrderBy(e => e.PersonageId);
    }
}
