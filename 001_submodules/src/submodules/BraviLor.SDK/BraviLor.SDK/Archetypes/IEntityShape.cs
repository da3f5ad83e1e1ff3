using System.ComponentModel;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes;

/// <summary>Anything that exposes an entity handle.</summary>
public interface IEntityShape
{
    [EditorBrowsable(EditorBrowsableState.Never)] EntityHandle Handle { get; }
}
