/*
 * Carries the table prefix and schema read by ConfigureMessageCenter; a null schema leaves tables
 * in the database's default schema.
 */
using Volo.Abp.EntityFrameworkCore.Modeling;

namespace Zalvotia.Ics.MessageCenter.EntityFrameworkCore;

public class MessageCenterModelBuilderConfigurationOptions : AbpModelBuilderConfigurationOptions
{
    public MessageCenterModelBuilderConfigurationOptions(
        string? tablePrefix = "",
        string? schema = null)
        : base(
            tablePrefix,
            schema)
    {
    }
}
