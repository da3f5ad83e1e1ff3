// Stand-in for BraviLor.Api.Attributes.NativeComponentAttribute: marks a component the native side knows about
// (only read by the generator, which is not part of this build).
namespace BraviLor.Api.Attributes;

[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class, AllowMultiple = true)]
public sealed class NativeComponentAttribute : Attribute
{
    public NativeComponentAttribute(bool hasInitMethod = false, bool nativeSync = false, bool inGeneratedBoundsCheck = false,
        bool referenceOnly = false, bool onPlayerQuit = false, bool mapping = false, bool removeOnDelete = false,
        bool isSingleton = false, bool disableSpawning = false, bool isFactory = false, bool isSpecial = false,
        bool hasSerialization = false, bool generateBuiltins = false, bool hasPointerOwnership = false,
        bool hasDefaultCtor = false, bool managedInitCascade = false, bool fullBurst = false, bool cachedPtrs = false,
        bool excludeStandardMask = false, bool excludeApiMask = false, bool copyOnConvert = false,
        bool autoRegistration = false, bool disable = false, bool acceptsFromPeer = false, bool genNotifyChanged = false,
        bool dispose = false, bool integrated = false, bool AddToStartup = false, bool AddToShutdown = false)
    {
    }
}
