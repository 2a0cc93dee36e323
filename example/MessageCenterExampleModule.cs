using Microsoft.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;
using Zalvotia.Ics.MessageCenter.EntityFrameworkCore;

namespace Zalvotia.Ics.MessageCenter.Example;

/// <summary>
/// The host's part: it loads the module and picks SQLite for its "MessageCenter" connection string.
/// </summary>
[DependsOn(typeof(MessageCenterEntityFrameworkCoreModule))]
public class MessageCenterExampleModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        Configure<AbpDbContextOptions>(options =>
        {
            options.Configure(c => c.DbContextOptions.UseSqlite(c.ConnectionString));
        });
    }
}
