/*
 * EF Core repository for groups, reached through IMessageCenterDbContext. WithDetailsAsync passes
 * the base queryable through IncludeDetails, which adds nothing, so detailed and plain queries
 * match.
 */
using Zalvotia.Ics.MessageCenter.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.MessageCenter.Users;

public class MessageCenterGroupRepository : EfCoreRepository<IMessageCenterDbContext, MessageCenterGroup, Guid>, IMessageCenterGroupRepository
{
    public MessageCenterGroupRepository(IDbContextProvider<IMessageCenterDbContext> dbContextProvider)
        : base(dbContextProvider)
    {
    }
    public override async Task<IQueryable<MessageCenterGroup>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }
}
