/*
 * Application service for the records linking a personage to a category, identified by a key made
 * of PersonageId and CategoryId. The inherited CRUD operations reach single rows through the
 * overrides below, which match both key parts. The class also supplies the permission name for
 * each operation and the default list order.
 */
using Volo.Abp.Application.Dtos;
using Volo.Abp.Application.Services; 
using QuaviNia.XTime.Personage.Person.Dtos;

namespace QuaviNia.XTime.Personage.Person;

public class PersonageCategoriesAppService : AbstractKeyCrudAppService<
    PersonageCategories,
    PersonageCategoriesDto,
    PersonageCategoriesKey,
    PagedAndSortedResultRequestDto,
    PersonageCategoriesCreateDto,
    PersonageCategoriesUpdateDto>, IPersonageCategoriesAppService
{
    /// <summary>
    /// Kept so the overrides can query and delete by the composite key directly.
    /// </summary>
    private readonly IPersonageCategoriesRepository _repository;
    /// <summary>
    /// Reading one row and listing rows both check the same permission.
    /// </summary>
    protected override string GetPolicyName { get; set; } = "Personage.PersonageCategories";
    protected override string GetListPolicyName { get; set; } = "Personage.PersonageCategories";
    protected override string CreatePolicyName { get; set; } = "Personage.PersonageCategories.Create";
    protected override string UpdatePolicyName { get; set; } = "Personage.PersonageCategories.Update";
    protected override string DeletePolicyName { get; set; } = "Personage.PersonageCategories.Delete";

    public PersonageCategoriesAppService(
        IPersonageCategoriesRepository repository) : base(repository)
    {
        _repository = repository;
    }
 

    protected override async Task DeleteByIdAsync(PersonageCategoriesKey id)
    {
        // Deletes by predicate, so every row matching both key parts is removed, and a missing
        // pair deletes nothing.
        await _repository.DeleteAsync(e => e.PersonageId == id.PersonageId && e.CategoryId == id.CategoryId);
    }
    protected override async Task<PersonageCategories> GetEntityByIdAsync(PersonageCategoriesKey id)
    {
        // Loads with related details and returns the first row matching both key parts, or null
        // when none matches.
        return await AsyncExecuter.FirstOrDefaultAsync(
            (await _repository.WithDetailsAsync()).Where(e => e.PersonageId == id.PersonageId && e.CategoryId == id.CategoryId));
    }

    protected override IQueryable<PersonageCategories> ApplyDefaultSorting(IQueryable<PersonageCategories> query)
    {
        // Orders by PersonageId only, so the categories of a single personage have no defined
        // order among themselves.
        return query.OrderBy(e => e.PersonageId); // Default sorting
    }
}
