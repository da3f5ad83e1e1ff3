/*
 * Gives each implementing component a save key, defaulting to its type name.
 */
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

internal interface ISaveTaggedComponent<TSelf> where TSelf : ISaveTaggedComponent<TSelf>
{
    /// <summary>
    /// Type.Name excludes namespace and generic arguments; implementers may override this key.
    /// </summary>
    public static virtual string SaveKey => typeof(TSelf).Name;
}
