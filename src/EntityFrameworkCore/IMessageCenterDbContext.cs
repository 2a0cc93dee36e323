/*
 * Declares the context contract, bound to the "MessageCenter" connection string, through which the
 * wx record and group repositories reach their tables.
 */
using Zalvotia.Ics.MessageCenter.Records;
using Zalvotia.Ics.MessageCenter.Users;
using Microsoft.EntityFrameworkCore;
using Volo.Abp.Data;
using Volo.Abp.EntityFrameworkCore;

namespace Zalvotia.Ics.MessageCenter.EntityFrameworkCore;

[ConnectionStringName("MessageCenter")]
public interface IMessageCenterDbContext : IEfCoreDbContext
{
    DbSet<MessageCenterWxRecord> MessageCenterWxRecords { get; set; }
    DbSet<MessageCenterGroup> MessageCenterGroups { get; set; }
}
