// Stand-in for Volo.Abp.Ddd.Domain's repository interface, which NuGet does not serve here: the members this module calls.
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.Domain.Repositories;

public interface IRepository<TEntity, TKey> where TEntity : Entity<TKey>
{
    Task<IQueryable<TEntity>> GetQueryableAsync();
    Task<TEntity> GetAsync(TKey id);
    Task<TEntity> UpdateAsync(TEntity entity);
}
