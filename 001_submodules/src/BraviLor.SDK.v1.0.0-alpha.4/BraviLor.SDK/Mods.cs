using System.ComponentModel;

namespace BraviLor.SDK.Mods;

/// <summary>
/// Marker that a mod must carry so the framework registers its per-mod SDK container, scoping every
/// declared service to the mod.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)] public interface IModEntry
{
    void SetModDirectory(string directory);

    void Init();
}
