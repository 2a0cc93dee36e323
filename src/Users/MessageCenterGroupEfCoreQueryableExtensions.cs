/*
 * Extension point for eager-loading includes on group queries; both branches return the query
 * unchanged, so nothing is included.
 */
namespace Zalvotia.Ics.MessageCenter.Users;

public static class MessageCenterGroupEfCoreQueryableExtensions
{
        public static IQueryable<MessageCenterGroup> IncludeDetails(this IQueryable<MessageCenterGroup> queryable, bool include = true)
        {
            if (!include)
            {
                return queryable;
            }

            return queryable;
        }
}
