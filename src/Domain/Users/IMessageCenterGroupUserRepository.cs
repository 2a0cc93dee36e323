/*
 * Repository for group memberships, adding two lookups by group Id: the members' user infos and
 * their WxIds.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.MessageCenter.Users;

public interface IMessageCenterGroupUserRepository : IRepository<MessageCenterGroupUser, Guid>
{
    Task<List<MessageCenterUserInfo>> GetUserInfoListAsync(Guid groupId);

    Task<string[]> GetWxIdsAsync(Guid groupId);
}
