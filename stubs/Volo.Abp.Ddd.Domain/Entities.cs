// Stand-in for Volo.Abp.Ddd.Domain (not served here): entities and the not-found error.
using Volo.Abp.ExceptionHandling;

namespace Volo.Abp.Domain.Entities;

public interface IEntity
{
}

public interface IEntity<TKey> : IEntity
{
    TKey Id { get; }
}

public abstract class Entity : IEntity
{
}

public abstract class Entity<TKey> : Entity, IEntity<TKey>
{
    public virtual TKey Id { get; protected set; }
}

/// <summary>
/// Empty; ABP's aggregate root adds extra properties and a concurrency stamp.
/// </summary>
public abstract class AggregateRoot<TKey> : Entity<TKey>
{
}

public class EntityNotFoundException : AbpException, IHasHttpStatusCode
{
    public EntityNotFoundException(Type entityType, object id)
        : base($"There is no such an entity. Entity type: {entityType.FullName}, id: {id}")
    {
    }

    public int HttpStatusCode => 404;
}
