// Stand-in for Volo.Abp.EntityFrameworkCore's AddAbpDbContext, which NuGet does not serve here; EF Core's
// AddDbContext does the work.
using System.Reflection;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Options;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Microsoft.Extensions.DependencyInjection;

public static class AbpEfCoreServiceCollectionExtensions
{
    public static IServiceCollection AddAbpDbContext<TDbContext>(this IServiceCollection services,
        Action<AbpDbContextRegistrationOptions> optionsBuilder)
        where TDbContext : AbpDbContext<TDbContext>
    {
        optionsBuilder(new AbpDbContextRegistrationOptions(services));
        var name = typeof(TDbContext).GetCustomAttribute<ConnectionStringNameAttribute>()!.Name;
        // Without a Configure call, this stub configures nothing and EF Core fails on first use;
        // ABP instead throws for the missing configuration.
        services.AddDbContext<TDbContext>((provider, builder) =>
            provider.GetRequiredService<IOptions<AbpDbContextOptions>>().Value.Configurator?.Invoke(
                new AbpDbContextConfigurationContext(
                    provider.GetRequiredService<IConfiguration>().GetConnectionString(name)!, builder)));
        foreach (var contextInterface in typeof(TDbContext).GetInterfaces()
                     .Where(i => i != typeof(IEfCoreDbContext) && typeof(IEfCoreDbContext).IsAssignableFrom(i)))
        {
            services.AddScoped(contextInterface, provider => provider.GetRequiredService<TDbContext>());
        }

        return services;
    }
}
