/*
 * Process-wide table prefix and schema; empty prefix and null schema by default.
 */
namespace Zalvotia.Ics.MessageCenter;

public static class MessageCenterDbProperties
{
    public static string DbTablePrefix { get; set; } = "";

    public static string? DbSchema { get; set; } = null;
}
