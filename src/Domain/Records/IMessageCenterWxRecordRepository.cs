/*
 * Repository for records keyed by Guid, adding nothing to the generic repository.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.MessageCenter.Records;

public interface IMessageCenterWxRecordRepository : IRepository<MessageCenterWxRecord, Guid>
{
}
