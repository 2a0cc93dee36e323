/*
 * Record entity with nothing beyond the Guid Id of its base class.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.MessageCenter.Records;

public class MessageCenterWxRecord : Entity<Guid>
{
}
