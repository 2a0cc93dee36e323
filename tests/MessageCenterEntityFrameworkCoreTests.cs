/*
 * Tests the module end to end through the example host, using a SQLite file of the tests' own.
 * Each test works in one DI scope with one DbContext. The tests check repository registration,
 * table naming with prefix and schema, group membership queries, WxId updates, and lookups by Id.
 * xUnit makes a new instance for each test, so the constructor's recreate gives every test an
 * empty database, and Dispose tears the host down afterwards.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Conventions;
using Microsoft.Extensions.DependencyInjection;
using Volo.Abp;
using Volo.Abp.Domain.Entities;
using Volo.Abp.Domain.Repositories;
using Xunit;
using Zalvotia.Ics.MessageCenter.EntityFrameworkCore;
using Zalvotia.Ics.MessageCenter.Example;
using Zalvotia.Ics.MessageCenter.Records;
using Zalvotia.Ics.MessageCenter.Users;

namespace Zalvotia.Ics.MessageCenter.EntityFrameworkCore.Tests;

/// <summary>
/// Starts the module as the example host does, on a SQLite file of the tests' own.
/// </summary>
public sealed class MessageCenterEntityFrameworkCoreTests : IDisposable
{
    private readonly IAbpApplicationWithInternalServiceProvider _application;
    private readonly IServiceScope _scope;
    /// <summary>
    /// This is the scope's context. The first test checks that the context interface, which the
    /// repositories use, resolves to this same instance, so rows added through it are visible to
    /// repository queries.
    /// </summary>
    private readonly MessageCenterDbContext _dbContext;

    public MessageCenterEntityFrameworkCoreTests()
    {
        // Command-line args become configuration. This sets ConnectionStrings:MessageCenter, which
        // GetConnectionString reads, so the tests use tests.db instead of the host's own setting.
        _application = AbpApplicationFactory.Create<MessageCenterExampleModule>(options =>
            options.Configuration.CommandLineArgs = ["--ConnectionStrings:MessageCenter=Data Source=tests.db"]);
        _application.Initialize();
        _scope = _application.ServiceProvider.CreateScope();
        _dbContext = Get<MessageCenterDbContext>();
        _dbContext.Database.EnsureDeleted();
        _dbContext.Database.EnsureCreated();
    }

    public void Dispose()
    {
        // The scope and its context go first, before the application they came from shuts down and
        // is disposed.
        _scope.Dispose();
        _application.Shutdown();
        _application.Dispose();
    }

    private T Get<T>() where T : notnull => _scope.ServiceProvider.GetRequiredService<T>();

    /// <summary>
    /// Saves each entity at once, so later queries find its row. It returns the same instance,
    /// which the lookup test compares by reference.
    /// </summary>
    private async Task<T> AddAsync<T>(T entity) where T : class
    {
        _dbContext.Add(entity);
        await _dbContext.SaveChangesAsync();
        return entity;
    }

    [Fact]
    public void Module_registers_the_repositories_and_one_context_for_both_types()
    {
        Assert.IsType<MessageCenterUserInfoRepository>(Get<IMessageCenterUserInfoRepository>());
        Assert.IsType<MessageCenterGroupRepository>(Get<IMessageCenterGroupRepository>());
        Assert.IsType<MessageCenterGroupUserRepository>(Get<IMessageCenterGroupUserRepository>());
        // The generic interface resolves too, because AddRepository registers the repository under
        // every interface it implements.
        Assert.IsType<MessageCenterGroupUserRepository>(Get<IRepository<MessageCenterGroupUser, Guid>>());
        Assert.IsType<MessageCenterWxRecordRepository>(Get<IMessageCenterWxRecordRepository>());
        // Checks that the context interface is an alias of the scope's context, not a second
        // instance.
        Assert.Same(_dbContext, Get<IMessageCenterDbContext>());
    }

    [Fact]
    public void ConfigureMessageCenter_applies_the_prefix_and_schema_of_the_options()
    {
        // Builds a model with SQLite conventions, with no context or database, so only the mapping
        // is tested.
        var builder = SqliteConventionSetBuilder.CreateModelBuilder();
        builder.ConfigureMessageCenter(options =>
        {
            options.TablePrefix = "Mc";
            options.Schema = "mc";
        });

        var userInfo = builder.Model.FindEntityType(typeof(MessageCenterUserInfo))!;
        // Checks that the prefix "Mc" is put in front of the default table name.
        Assert.Equal("McMessageCenterUserInfos", userInfo.GetTableName());
        Assert.Equal("mc", userInfo.GetSchema());
        Assert.Equal("Id", Assert.Single(userInfo.FindPrimaryKey()!.Properties).Name);
    }

    [Fact]
    public async Task Group_queries_leave_out_members_without_WxId_and_other_groups()
    {
        var group = await AddAsync(new MessageCenterGroup());
        var otherGroup = await AddAsync(new MessageCenterGroup());
        // Seeds three users in group with WxIds "a", empty and null, plus user "b" in otherGroup,
        // so the expected result "a" tests both the empty or null filter and the group filter.
        foreach (var (wxId, groupId) in new[] { ("a", group.Id), ("", group.Id), (null, group.Id), ("b", otherGroup.Id) })
        {
            var user = await AddAsync(new MessageCenterUserInfo { WxId = wxId });
            await AddAsync(new MessageCenterGroupUser { GroupId = groupId, UserId = user.Id });
        }
        var repository = Get<IMessageCenterGroupUserRepository>();

        Assert.Equal(["a"], await repository.GetWxIdsAsync(group.Id));
        Assert.Equal("a", Assert.Single(await repository.GetUserInfoListAsync(group.Id)).WxId);
        // An unknown group gives an empty array, not an exception.
        Assert.Empty(await repository.GetWxIdsAsync(Guid.NewGuid()));
    }

    [Fact]
    public async Task UpdateWxIdAsync_stores_the_WxId_and_throws_for_an_unknown_user()
    {
        var user = await AddAsync(new MessageCenterUserInfo { WxId = "old" });
        var repository = Get<IMessageCenterUserInfoRepository>();

        await repository.UpdateWxIdAsync(user.Id, "new");

        // AsNoTracking reads the stored row instead of the tracked instance, so this proves the
        // change was saved and not only set in memory.
        Assert.Equal("new", _dbContext.MessageCenterUserInfos.AsNoTracking().Single(u => u.Id == user.Id).WxId);
        // An Id with no row throws EntityNotFoundException instead of creating a user.
        await Assert.ThrowsAsync<EntityNotFoundException>(() => repository.UpdateWxIdAsync(Guid.NewGuid(), "x"));
    }

    [Fact]
    public async Task GetAsync_through_the_context_interface_finds_groups_and_records()
    {
        var group = await AddAsync(new MessageCenterGroup());
        var record = await AddAsync(new MessageCenterWxRecord());
        var groups = Get<IMessageCenterGroupRepository>();

        // Assert.Same holds because the repository queries the same context, and EF Core returns
        // the instance it already tracks for that key.
        Assert.Same(group, await groups.GetAsync(group.Id));
        Assert.Same(record, await Get<IMessageCenterWxRecordRepository>().GetAsync(record.Id));
        // A random Guid matches no row, so GetAsync throws EntityNotFoundException.
        await Assert.ThrowsAsync<EntityNotFoundException>(() => groups.GetAsync(Guid.NewGuid()));
    }
}
