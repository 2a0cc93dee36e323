// Stand-in for Volo.Abp.EntityFrameworkCore's modeling helpers, which NuGet does not serve here.
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Volo.Abp.Domain.Entities;

namespace Volo.Abp.EntityFrameworkCore.Modeling;

public class AbpModelBuilderConfigurationOptions(string? tablePrefix, string? schema)
{
    public string? TablePrefix { get; set; } = tablePrefix;
    public string? Schema { get; set; } = schema;
}

public static class AbpEntityTypeBuilderExtensions
{
    /// <summary>Maps what the base entity holds: its Id key.</summary>
    public static void ConfigureByConvention(this EntityTypeBuilder builder)
    {
        builder.HasKey(nameof(Entity<object>.Id));
    }
}
