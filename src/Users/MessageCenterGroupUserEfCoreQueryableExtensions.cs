/*
 * Extension point for eager-loading includes on group membership queries; both branches return the
 * query unchanged, so nothing is included.
 */
namespace Zalvotia.Ics.MessageCenter.Users;

public static class MessageCenterGroupUserEfCoreQueryableExtensions
{
        public static IQueryable<MessageCenterGroupUser> IncludeDetails(this IQueryable<MessageCenterGroupUser> queryable, bool include = true)
        {
            if (!include)
            {
                return queryable;
            }

            return queryable;
        }
}
