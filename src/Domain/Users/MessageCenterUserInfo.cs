using Volo.Abp.Domain.Entities;

namespace Zalvotia.Ics.MessageCenter.Users;

public class MessageCenterUserInfo : Entity<Guid>
{
    /// <summary>
    /// The user's chat ID; null or empty means none.
    /// </summary>
    public string? WxId { get; set; }
}
