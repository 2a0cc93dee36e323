/*
 * Concrete EF Core context for the message center, with one set per entity, including users and
 * group memberships. When EF Core builds the model, it runs the ABP base setup first and then
 * hands table mapping to ConfigureMessageCenter.
 */
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;
using Zalvotia.Ics.MessageCenter.Records;
using Zalvotia.Ics.MessageCenter.Users;
using Microsoft.EntityFrameworkCore.ChangeTracking;

namespace Zalvotia.Ics.MessageCenter.EntityFrameworkCore;

[ConnectionStringName("MessageCenter")]
public class MessageCenterDbContext : AbpDbContext<MessageCenterDbContext>, IMessageCenterDbContext
{
    /* Add DbSet properties for your Aggregate Roots / Entities here. */
    public DbSet<MessageCenterUserInfo> MessageCenterUserInfos { get; set; }
    public DbSet<MessageCenterGroup> MessageCenterGroups { get; set; }
    public DbSet<MessageCenterGroupUser> MessageCenterGroupUsers { get; set; }
    public DbSet<MessageCenterWxRecord> MessageCenterWxRecords { get; set; }

    public MessageCenterDbContext(DbContextOptions<MessageCenterDbContext> options)
        : base(options)
    {
 
    }

    protected override void OnModelCreating(ModelBuilder builder)
    {
        // ABP's own model setup runs before the module mappings, which are then applied on top of
        // it.
        base.OnModelCreating(builder);
        builder.ConfigureMessageCenter();
    }
}
