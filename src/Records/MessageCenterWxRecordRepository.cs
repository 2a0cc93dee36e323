/*
 * EF Core repository for wx records, reached through IMessageCenterDbContext. WithDetailsAsync
 * passes the base queryable through IncludeDetails, so "with details" queries return the same rows
 * and columns as plain ones.
 */
using Zalvotia.Ics.MessageCenter.EntityFrameworkCore;
using Volo.Abp.Domain.Repositories.EntityFrameworkCore;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.MessageCenter.Records;

public class MessageCenterWxRecordRepository : EfCoreRepository<IMessageCenterDbContext, MessageCenterWxRecord, Guid>, IMessageCenterWxRecordRepository
{
    public MessageCenterWxRecordRepository(IDbContextProvider<IMessageCenterDbContext> dbContextProvider)
        : base(dbContextProvider)
    {
    }
    public override async Task<IQueryable<MessageCenterWxRecord>> WithDetailsAsync()
    {
        return (await GetQueryableAsync()).IncludeDetails();
    }
}
