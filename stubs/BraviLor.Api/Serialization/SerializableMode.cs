// Stand-in for BraviLor.Api.Serialization.SerializableMode: the modes the component generator is told to derive
// (only read by the generator, which is not part of this build).
namespace BraviLor.Api.Serialization;

[Flags]
public enum SerializableMode : ulong
{
    Neither = 0,
    All, ApiMerged, ApiOnly, AutoFalseApi, Both, Buffer, C2C, ChangeSetImplementation, Complete, Custom,
    DataPortion, Delta, DeltaTracking, DeriveAnyOrReadonly, Deserialize, DeserializeRaw, Diff, Dirty, EntityFull,
    ExposeCode, ExposeDelta, ExposeTypeId, Fields, ForceAlwaysServerAuthority, Full, FullAndCompare, FullOnly,
    GenerateSchema, Half, Legacy, Manual, ManualChanges, ManualFull, Map, MappingApiOnly, Minimal, Native,
    NativeDiffProxy, NativeProxy, NetAndDisk, NetMerged, NetSerializable, NetworkedComponent, NonGenerated,
    OnlyFields, Ownership, Partial, PublicMethods, Read, RuntimeOnly, S2C, Save, Serialize, SerializeMask, Server,
    Simple, Snapshot, Standard, Stateful, SupportsExternalApi, Synced, Synchronized, Track, TrackConflicts,
    Tracking, UpstreamOnly, Wire, Write, WriteDeltas
}
