/*
 * Repository for group membership rows that turns a group into its member users or their Wx ids.
 * Each lookup takes two queries. First the member user ids for the group are loaded into memory.
 * Then the user info repository is queried for those ids.
 */
using Zalvotia.Ics.MessageCenter.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.MessageCenter.Users;

public class MessageCenterGroupUserRepository : EfCoreRepository<MessageCenterDbContext, MessageCenterGroupUser, Guid>, IMessageCenterGroupUserRepository
{
    /// <summary>
    /// Supplies the user queryable used in the second step of each lookup.
    /// </summary>
    private readonly IMessageCenterUserInfoRepository _userInfoRepository;

    public MessageCenterGroupUserRepository(IDbContextProvider<MessageCenterDbContext> dbContextProvider,
        IMessageCenterUserInfoRepository userInfoRepository)
        : base(dbContextProvider)
    {
        _userInfoRepository = userInfoRepository;
    }

    /// <summary>
    /// Returns group members that have a non-empty WxId, so three members, one without a WxId,
    /// yield two users.
    /// </summary>
    public virtual async Task<List<MessageCenterUserInfo>> GetUserInfoListAsync(Guid groupId)
    {
        var query = await GetQueryableAsync();
        // The ids are materialised so the next query can test them as a plain list; a group with
        // no members gives an empty array and so an empty result.
        var userIds = await AsyncExecuter.ToArrayAsync(query.Where(x => x.GroupId == groupId).Select(x=>x.UserId));

        var userInfoQuery = await _userInfoRepository.GetQueryableAsync();

        // 查询出所有用户
        return await AsyncExecuter.ToListAsync(userInfoQuery.Where(x=> !string.IsNullOrEmpty(x.WxId) && userIds.Contains(x.Id)));
    }

    /// <summary>
    /// Same two-step lookup as GetUserInfoListAsync, but it projects only WxId, so the array can be
    /// shorter than the member count.
    /// </summary>
    public virtual async Task<string[]> GetWxIdsAsync(Guid groupId)
    {
        var query = await GetQueryableAsync();
        var userIds = await AsyncExecuter.ToArrayAsync(query.Where(x => x.GroupId == groupId).Select(x => x.UserId));

        var userInfoQuery = await _userInfoRepository.GetQueryableAsync();

        // 查询出所有用户
        return await AsyncExecuter.ToArrayAsync(userInfoQuery.Where(x => !string.IsNullOrEmpty(x.WxId) && userIds.Contains(x.Id)).Select(x=>x.WxId));
    }
}
