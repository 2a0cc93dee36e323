// Stand-in for Volo.Abp.Data, which NuGet does not serve here: only the attribute this module uses.
namespace Volo.Abp.Data;

[AttributeUsage(AttributeTargets.Class | AttributeTargets.Interface)]
public class ConnectionStringNameAttribute(string name) : Attribute
{
    public string Name { get; } = name;
}
