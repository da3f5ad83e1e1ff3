// Stand-in for BraviLor.Api.Multiplayer.Generators.DeriveINetworkedComponentAttribute: marks a component whose
// networking code a source generator writes (the generated parts are checked in by hand here).
using BraviLor.Api.Serialization;

namespace BraviLor.Api.Multiplayer.Generators;

[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class, AllowMultiple = true)]
public sealed class DeriveINetworkedComponentAttribute : Attribute
{
    public DeriveINetworkedComponentAttribute(SerializableMode mode = default, bool raiseEvents = true,
        bool multiVariableReadModifyFlush = true, bool requireSpecialConstructor = false, bool disable = false)
    {
        Mode = mode;
    }

    public DeriveINetworkedComponentAttribute(NetworkVisibility visibility) { }

    public DeriveINetworkedComponentAttribute(SerializableMode FullState, bool ReliableInitialFullState)
    {
        Mode = FullState;
    }

    public SerializableMode Mode { get; set; }
    public SerializableMode Writers { get; set; }
    public bool ExposeWrapper { get; set; }
}
