/*
 * Registers the message center DbContext with ABP and binds each of the four entities to its
 * custom repository. Injecting a repository interface then resolves to these EF Core classes. The
 * module depends on the domain module and on ABP's EF Core module, so their services are
 * configured first.
 */
using Zalvotia.Ics.MessageCenter.Records;
using Zalvotia.Ics.MessageCenter.Users;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;
using Volo.Abp.Modularity;

namespace Zalvotia.Ics.MessageCenter.EntityFrameworkCore;

[DependsOn(
    typeof(MessageCenterDomainModule),
    typeof(AbpEntityFrameworkCoreModule)
)]
public class MessageCenterEntityFrameworkCoreModule : AbpModule
{
    public override void ConfigureServices(ServiceConfigurationContext context)
    {
        // AddRepository replaces ABP's default generic repository for that entity with the named
        // class.
        context.Services.AddAbpDbContext<MessageCenterDbContext>(options =>
        {
            options.AddRepository<MessageCenterUserInfo, MessageCenterUserInfoRepository>();
            options.AddRepository<MessageCenterGroup, MessageCenterGroupRepository>();
            options.AddRepository<MessageCenterGroupUser, MessageCenterGroupUserRepository>();
            options.AddRepository<MessageCenterWxRecord, MessageCenterWxRecordRepository>();
        });
    }
}
