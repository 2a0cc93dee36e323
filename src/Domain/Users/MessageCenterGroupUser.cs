/*
 * Membership row linking a user to a group by their Guid Ids.
 */
using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.MessageCenter.Users;

public class MessageCenterGroupUser : Entity<Guid>
{
    public Guid GroupId { get; set; }

    public Guid UserId { get; set; }
}
