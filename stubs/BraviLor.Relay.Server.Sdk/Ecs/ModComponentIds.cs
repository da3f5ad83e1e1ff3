// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.ModComponentIds: the native server's component ids of managed
// component types, asked for by type name once and cached.
using System.Collections.Concurrent;
using System.Text;

namespace BraviLor.Relay.Server.Sdk.Ecs;

public sealed unsafe class ModComponentIds
{
    private readonly delegate* unmanaged<byte*, int, int> _getComponentIdByName;
    private readonly ConcurrentDictionary<Type, int> _ids = new();

    public ModComponentIds(delegate* unmanaged<byte*, int, int> getComponentIdByName)
    {
        _getComponentIdByName = getComponentIdByName;
    }

    public int IdOf(Type component) => _ids.GetOrAdd(component, type =>
    {
        var name = Encoding.UTF8.GetBytes(type.FullName ?? type.Name);
        fixed (byte* bytes = name)
            return _getComponentIdByName(bytes, name.Length);
    });
}
