/*
 * Runs the module in the example host on a recreated database. It seeds two groups, one record,
 * four users and their memberships, then prints the first group's WxIds and users. It then sets a
 * WxId for the user that had an empty one, prints the WxIds again and reads the group and record
 * back by Id.
 */
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Zalvotia.Ics.MessageCenter.EntityFrameworkCore;
using Zalvotia.Ics.MessageCenter.Example;
using Zalvotia.Ics.MessageCenter.Records;
using Zalvotia.Ics.MessageCenter.Users;

using var application = await AbpApplicationFactory.CreateAsync<MessageCenterExampleModule>();
await application.InitializeAsync();

// Repositories resolved from this scope get this scope's context, so they see the rows seeded
// here.
using (var scope = application.ServiceProvider.CreateScope())
{
    var services = scope.ServiceProvider;
    var dbContext = services.GetRequiredService<MessageCenterDbContext>();
    // Deleting first makes each run start empty; EnsureCreated alone leaves an existing database
    // and its rows as they are.
    await dbContext.Database.EnsureDeletedAsync();
    await dbContext.Database.EnsureCreatedAsync();

    var group = dbContext.Add(new MessageCenterGroup()).Entity;
    var otherGroup = dbContext.Add(new MessageCenterGroup()).Entity;
    var record = dbContext.Add(new MessageCenterWxRecord()).Entity;
    // EF Core gives each Guid key a generated value on Add, so the Ids used for the memberships
    // below exist before SaveChangesAsync.
    var users = new[] { "wx-alice", "wx-bob", "", "wx-dave" }
        .Select(wxId => dbContext.Add(new MessageCenterUserInfo { WxId = wxId }).Entity).ToArray();
    foreach (var user in users)
    {
        // Only the last user, wx-dave, joins otherGroup; the other three join group.
        var groupId = user == users[^1] ? otherGroup.Id : group.Id;
        dbContext.Add(new MessageCenterGroupUser { GroupId = groupId, UserId = user.Id });
    }
    await dbContext.SaveChangesAsync();

    var groupUsers = services.GetRequiredService<IMessageCenterGroupUserRepository>();
    // Order sorts the output, because the query gives no fixed row order.
    Console.WriteLine("WxIds: " + string.Join(", ", (await groupUsers.GetWxIdsAsync(group.Id)).Order()));
    var userInfos = await groupUsers.GetUserInfoListAsync(group.Id);
    Console.WriteLine("Users: " + string.Join(", ", userInfos.Select(u => u.WxId).Order()));

    // users[2] is the user seeded with an empty WxId.
    await services.GetRequiredService<IMessageCenterUserInfoRepository>().UpdateWxIdAsync(users[2].Id, "wx-carol");
    Console.WriteLine("WxIds after UpdateWxIdAsync: " + string.Join(", ", (await groupUsers.GetWxIdsAsync(group.Id)).Order()));

    var storedGroup = await services.GetRequiredService<IMessageCenterGroupRepository>().GetAsync(group.Id);
    var storedRecord = await services.GetRequiredService<IMessageCenterWxRecordRepository>().GetAsync(record.Id);
    Console.WriteLine($"Group: {storedGroup.Id}, record: {storedRecord.Id}");
}

await application.ShutdownAsync();
