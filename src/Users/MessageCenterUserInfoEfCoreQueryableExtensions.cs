/*
 * Extension point for eager-loading includes on user info queries; both branches return the query
 * unchanged, so nothing is included.
 */
namespace Zalvotia.Ics.MessageCenter.Users;

public static class MessageCenterUserInfoEfCoreQueryableExtensions
{
        public static IQueryable<MessageCenterUserInfo> IncludeDetails(this IQueryable<MessageCenterUserInfo> queryable, bool include = true)
        {
            if (!include)
            {
                return queryable;
            }

            return queryable;
        }
}
