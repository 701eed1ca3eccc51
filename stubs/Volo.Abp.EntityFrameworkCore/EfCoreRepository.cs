// Stand-in for Volo.Abp.EntityFrameworkCore (not served here): a repository base on the request's one EF Core DbContext; each write is saved at once.
using System.Linq.Expressions;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.DependencyInjection;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;

namespace Volo.Abp.EntityFrameworkCore;

public class EfCoreRepository<TEntity> : IRepository<TEntity>, ITransientDependency where TEntity : class, IEntity
{
    public EfCoreRepository(DbContext dbContext)
    {
        DbContext = dbContext;
    }

    protected DbContext DbContext { get; }

    protected DbSet<TEntity> DbSet => DbContext.Set<TEntity>();

    public Task<IQueryable<TEntity>> GetQueryableAsync() => Task.FromResult<IQueryable<TEntity>>(DbSet);

    /// <summary>
    /// Loads nothing related; ABP's WithDetailsAsync applies the includes configured as the
    /// entity's default details.
    /// </summary>
    public Task<IQueryable<TEntity>> WithDetailsAsync() => GetQueryableAsync();

    public Task<TEntity> FirstOrDefaultAsync(Expression<Func<TEntity, bool>> predicate) => DbSet.FirstOrDefaultAsync(predicate);

    public Task<List<TEntity>> GetListAsync(Expression<Func<TEntity, bool>> predicate) => DbSet.Where(predicate).ToListAsync();

    public async Task<TEntity> InsertAsync(TEntity entity)
    {
        DbSet.Add(entity);
        await DbContext.SaveChangesAsync();
        return entity;
    }

    public async Task InsertManyAsync(IEnumerable<TEntity> entities)
    {
        DbSet.AddRange(entities);
        await DbContext.SaveChangesAsync();
    }

    public async Task<TEntity> UpdateAsync(TEntity entity)
    {
        DbSet.Update(entity);
        await DbContext.SaveChangesAsync();
        return entity;
    }

    public async Task DeleteAsync(Expression<Func<TEntity, bool>> predicate)
    {
        DbSet.RemoveRange(await DbSet.Where(predicate).ToListAsync());
        await DbContext.SaveChangesAsync();
    }

    public Task DeleteDirectAsync(Expression<Func<TEntity, bool>> predicate) => DbSet.Where(predicate).ExecuteDeleteAsync();
}

public class EfCoreRepository<TEntity, TKey> : EfCoreRepository<TEntity>, IRepository<TEntity, TKey> where TEntity : class, IEntity<TKey>
{
    public EfCoreRepository(DbContext dbContext)
        : base(dbContext)
    {
    }
}
