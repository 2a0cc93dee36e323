/*
 * User info repository with one extra method that sets a user's WxId by Id and returns the user.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.MessageCenter.Users;

public interface IMessageCenterUserInfoRepository : IRepository<MessageCenterUserInfo, Guid>
{
    Task<MessageCenterUserInfo> UpdateWxIdAsync(Guid id, string wxId);
}
