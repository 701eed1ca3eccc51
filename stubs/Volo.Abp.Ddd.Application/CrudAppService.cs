// Stand-in for Volo.Abp.Ddd.Application (not served here): CRUD app services over a repository.
using System.Linq.Dynamic.Core;
using System.Linq.Expressions;
using Volo.Abp.Application.Dtos;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.Application.Services;

public abstract class AbstractKeyCrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput> : ApplicationService
    where TEntity : class, IEntity
{
    protected AbstractKeyCrudAppService(IRepository<TEntity> repository)
    {
        Repository = repository;
    }

    protected IRepository<TEntity> Repository { get; }

    protected virtual string GetPolicyName { get; set; }

    protected virtual string GetListPolicyName { get; set; }

    protected virtual string CreatePolicyName { get; set; }

    protected virtual string UpdatePolicyName { get; set; }

    protected virtual string DeletePolicyName { get; set; }

    public virtual async Task<TEntityDto> GetAsync(TKey id)
    {
        await CheckPolicyAsync(GetPolicyName);
        return ObjectMapper.Map<TEntity, TEntityDto>(await GetExistingAsync(id));
    }

    public virtual async Task<PagedResultDto<TEntityDto>> GetListAsync(TGetListInput input)
    {
        await CheckPolicyAsync(GetListPolicyName);
        var query = await Repository.GetQueryableAsync();
        var totalCount = await AsyncExecuter.CountAsync(query);
        query = input is ISortedResultRequest { Sorting.Length: > 0 } sorted ? query.OrderBy(sorted.Sorting) : ApplyDefaultSorting(query);
        if (input is IPagedResultRequest paged)
        {
            query = query.PageBy(paged);
        }

        var entities = await AsyncExecuter.ToListAsync(query);
        return new PagedResultDto<TEntityDto>(totalCount, ObjectMapper.Map<List<TEntity>, List<TEntityDto>>(entities));
    }

    public virtual async Task<TEntityDto> CreateAsync(TCreateInput input)
    {
        await CheckPolicyAsync(CreatePolicyName);
        // ABP's CrudAppService gives an entity with an empty Guid key a new id from its Guid
        // generator before inserting; this stub inserts the mapped entity unchanged.
        var entity = await Repository.InsertAsync(ObjectMapper.Map<TCreateInput, TEntity>(input));
        return ObjectMapper.Map<TEntity, TEntityDto>(entity);
    }

    public virtual async Task<TEntityDto> UpdateAsync(TKey id, TUpdateInput input)
    {
        await CheckPolicyAsync(UpdatePolicyName);
        var entity = ObjectMapper.Map(input, await GetExistingAsync(id));
        return ObjectMapper.Map<TEntity, TEntityDto>(await Repository.UpdateAsync(entity));
    }

    public virtual async Task DeleteAsync(TKey id)
    {
        await CheckPolicyAsync(DeletePolicyName);
        await DeleteByIdAsync(id);
    }

    protected abstract Task DeleteByIdAsync(TKey id);

    protected abstract Task<TEntity> GetEntityByIdAsync(TKey id);

    protected virtual IQueryable<TEntity> ApplyDefaultSorting(IQueryable<TEntity> query)
    {
        return query;
    }

    private async Task<TEntity> GetExistingAsync(TKey id)
    {
        return await GetEntityByIdAsync(id) ?? throw new EntityNotFoundException(typeof(TEntity), id);
    }
}

public abstract class CrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    : AbstractKeyCrudAppService<TEntity, TEntityDto, TKey, TGetListInput, TCreateInput, TUpdateInput>
    where TEntity : class, IEntity<TKey>
{
    protected CrudAppService(IRepository<TEntity, TKey> repository)
        : base(repository)
    {
    }

    protected override Task<TEntity> GetEntityByIdAsync(TKey id) => Repository.FirstOrDefaultAsync(HasId(id));

    protected override Task DeleteByIdAsync(TKey id) => Repository.DeleteAsync(HasId(id));

    /// <summary>
    /// Always orders by Id descending; ABP's CrudAppService sorts newest first by creation time
    /// when the entity has one, and by Id only otherwise.
    /// </summary>
    protected override IQueryable<TEntity> ApplyDefaultSorting(IQueryable<TEntity> query) => query.OrderBy("Id desc");

    private static Expression<Func<TEntity, bool>> HasId(TKey id)
    {
        var entity = Expression.Parameter(typeof(TEntity));
        return Expression.Lambda<Func<TEntity, bool>>(
            Expression.Equal(Expression.Property(entity, nameof(IEntity<TKey>.Id)), Expression.Constant(id, typeof(TKey))), entity);
    }
}
