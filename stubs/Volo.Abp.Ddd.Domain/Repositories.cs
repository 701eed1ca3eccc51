// Stand-in for Volo.Abp.Ddd.Domain (not served here): the repository contract, with the members this module calls.
using System.Linq.Expressions;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity> where TEntity : class, IEntity
{
    Task<IQueryable<TEntity>> GetQueryableAsync();

    Task<IQueryable<TEntity>> WithDetailsAsync();

    Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate);

    Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate);

    Task<TEntity> InsertAsync(TEntity entity);

    Task InsertManyAsync(IEnumerable<TEntity> entities);

    Task<TEntity> UpdateAsync(TEntity entity);

    Task DeleteAsync(Expression<Func<TEntity, bool>> predicate);

    Task DeleteDirectAsync(Expression<Func<TEntity, bool>> predicate);
}

/// <summary>
/// Empty here; ABP's keyed repository adds GetAsync, FindAsync and DeleteAsync by id.
/// </summary>
public interface IRepository<TEntity, TKey> : IRepository<TEntity> where TEntity : class, IEntity<TKey>
{
}
