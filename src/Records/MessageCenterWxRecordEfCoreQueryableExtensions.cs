/*
 * Extension point for eager-loading includes on wx record queries; both branches return the query
 * unchanged, so nothing is included.
 */
namespace Zalvotia.Ics.MessageCenter.Records;

public static class MessageCenterWxRecordEfCoreQueryableExtensions
{
        public static IQueryable<MessageCenterWxRecord> IncludeDetails(this IQueryable<MessageCenterWxRecord> queryable, bool include = true)
        {
            if (!include)
            {
                return queryable;
            }

            return queryable;
        }
}
