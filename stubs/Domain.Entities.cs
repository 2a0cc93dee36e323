// Stand-in for Volo.Abp.Ddd.Domain's entities, which NuGet does not serve here: the base entity and its not-found error.
namespace Volo.Abp.Domain.Entities;

public abstract class Entity<TKey>
{
    public virtual TKey Id { get; protected set; } = default!;
}

public class EntityNotFoundException(Type entityType, object? id)
    : Exception($"There is no {entityType.Name} with id {id}.");
