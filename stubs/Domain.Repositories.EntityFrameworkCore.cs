// Stand-in for Volo.Abp.EntityFrameworkCore's repository, which NuGet does not serve here; EF Core does the work.
// There is no unit of work: UpdateAsync saves at once.
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Entities;
using Volo.Abp.EntityFrameworkCore;

namespace Volo.Abp.Domain.Repositories.EntityFrameworkCore;

public class EfCoreRepository<TDbContext, TEntity, TKey>(IDbContextProvider<TDbContext> dbContextProvider)
    : IRepository<TEntity, TKey>
    where TDbContext : IEfCoreDbContext
    where TEntity : Entity<TKey>
{
    protected EfCoreAsyncQueryableExecuter AsyncExecuter { get; } = new();

    public virtual async Task<IQueryable<TEntity>> GetQueryableAsync()
    {
        return (await dbContextProvider.GetDbContextAsync()).Set<TEntity>();
    }

    /// <summary>
    /// Unlike ABP, which applies the entity's configured default includes here, this stub returns
    /// the plain set, so no details are loaded.
    /// </summary>
    public virtual Task<IQueryable<TEntity>> WithDetailsAsync()
    {
        return GetQueryableAsync();
    }

    public virtual async Task<TEntity> GetAsync(TKey id)
    {
        return await (await WithDetailsAsync()).FirstOrDefaultAsync(e => e.Id!.Equals(id))
               ?? throw new EntityNotFoundException(typeof(TEntity), id);
    }

    public virtual async Task<TEntity> UpdateAsync(TEntity entity)
    {
        var dbContext = await dbContextProvider.GetDbContextAsync();
        dbContext.Set<TEntity>().Update(entity);
        await dbContext.SaveChangesAsync();
        return entity;
    }
}

public class EfCoreAsyncQueryableExecuter
{
    public Task<T[]> ToArrayAsync<T>(IQueryable<T> queryable) => queryable.ToArrayAsync();

    public Task<List<T>> ToListAsync<T>(IQueryable<T> queryable) => queryable.ToListAsync();
}
