/*
 * EF Core repository for user info rows on the concrete context. It also offers a single-field
 * update of a user's Wx id. WithDetailsAsync adds no includes.
 */
using Zalvotia.Ics.MessageCenter.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.MessageCenter.Users;

public class MessageCenterUserInfoRepository : EfCoreRepository<MessageCenterDbContext, MessageCenterUserInfo, Guid>, IMessageCenterUserInfoRepository
{
    public MessageCenterUserInfoRepository(IDbContextProvider<MessageCenterDbContext> dbContextProvider)
        : base(dbContextProvider)
    {
    }

    public override async Task<IQueryable<MessageCenterUserInfo>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }

    /// <summary>
    /// GetAsync throws for an unknown id before anything changes; wxId is stored as given, and a
    /// null or empty value drops the user from the group lookups.
    /// </summary>
    public async Task<MessageCenterUserInfo> UpdateWxIdAsync(Guid id, string wxId)
    {
        var userInfo = await GetAsync(id);
        userInfo.WxId = wxId;
        return await UpdateAsync(userInfo);
    }
}
