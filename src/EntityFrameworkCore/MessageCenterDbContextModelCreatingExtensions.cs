/*
 * Maps each of the four message center entities to its own table, named from a prefix plus a fixed
 * name and placed in a schema. The defaults come from MessageCenterDbProperties, and a caller may
 * override them through the optional callback.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Volo.Abp;
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Zalvotia.Ics.MessageCenter.EntityFrameworkCore;

public static class MessageCenterDbContextModelCreatingExtensions
{
    public static void ConfigureMessageCenter(
        this ModelBuilder builder,
        Action<MessageCenterModelBuilderConfigurationOptions> optionsAction = null)
    {
        Check.NotNull(builder, nameof(builder));

        var options = new MessageCenterModelBuilderConfigurationOptions(
            MessageCenterDbProperties.DbTablePrefix,
            MessageCenterDbProperties.DbSchema
        );

        // Runs before any Entity call so an overridden prefix or schema reaches every table; with
        // a null callback the defaults stay, and a prefix of "App" would give
        // "AppMessageCenterUserInfos".
        optionsAction?.Invoke(options);

        builder.Entity<Users.MessageCenterUserInfo>(b =>
        {
            b.ToTable(options.TablePrefix + "MessageCenterUserInfos",
                options.Schema);
            // Applies ABP's standard property mappings for the interfaces the entity implements.
            b.ConfigureByConvention();
        });

        builder.Entity<Users.MessageCenterGroup>(b =>
        {
            b.ToTable(options.TablePrefix + "MessageCenterGroups", options.Schema);
            b.ConfigureByConvention();
        });
        builder.Entity<Users.MessageCenterGroupUser>(b =>
        {
            b.ToTable(options.TablePrefix + "MessageCenterGroupUsers", options.Schema);
            b.ConfigureByConvention();
        });
        builder.Entity<Records.MessageCenterWxRecord>(b =>
        {
            b.ToTable(options.TablePrefix + "MessageCenterWxRecords", options.Schema);
            b.ConfigureByConvention();
        });
    }
}
