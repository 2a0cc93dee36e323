// Stand-in for Volo.Abp.EntityFrameworkCore, which NuGet does not serve here: the DbContext base, its provider
// (the context of the current DI scope), the module and the options through which the host picks the database.
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Modularity;

namespace Volo.Abp.EntityFrameworkCore;

public interface IEfCoreDbContext
{
    DbSet<TEntity> Set<TEntity>() where TEntity : class;
    Task<int> SaveChangesAsync(CancellationToken cancellationToken = default);
}

public abstract class AbpDbContext<TDbContext>(DbContextOptions<TDbContext> options)
    : DbContext(options), IEfCoreDbContext
    where TDbContext : DbContext;

public interface IDbContextProvider<TDbContext>
{
    Task<TDbContext> GetDbContextAsync();
}

public class ScopedDbContextProvider<TDbContext>(IServiceProvider serviceProvider) : IDbContextProvider<TDbContext>
    where TDbContext : notnull
{
    /// <summary>
    /// Unlike ABP, whose provider takes the context from the current unit of work and throws
    /// outside one, this stub returns the context registered in the resolving scope.
    /// </summary>
    public Task<TDbContext> GetDbContextAsync() => Task.FromResult(serviceProvider.GetRequiredService<TDbContext>());
}

public class AbpEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        context.Services.AddTransient(typeof(IDbContextProvider<>), typeof(ScopedDbContextProvider<>));
    }
}

public class AbpDbContextConfigurationContext(string connectionString, DbContextOptionsBuilder dbContextOptions)
{
    public string ConnectionString { get; } = connectionString;
    public DbContextOptionsBuilder DbContextOptions { get; } = dbContextOptions;
}

public class AbpDbContextOptions
{
    internal Action<AbpDbContextConfigurationContext>? Configurator { get; private set; }

    public void Configure(Action<AbpDbContextConfigurationContext> action) => Configurator = action;
}

public class AbpDbContextRegistrationOptions(IServiceCollection services)
{
    public void AddRepository<TEntity, TRepository>()
    {
        foreach (var serviceType in typeof(TRepository).GetInterfaces())
        {
            services.AddTransient(serviceType, typeof(TRepository));
        }
    }
}
