/*
 * Repository for groups keyed by Guid, adding nothing to the generic repository.
 */
using Volo.Abp.Domain.Repositories;

namespace Zalvotia.Ics.MessageCenter.Users;

public interface IMessageCenterGroupRepository : IRepository<MessageCenterGroup, Guid>
{
}
