/*
 * Adds a Nickname property to Player through a C# extension block, plus a SetNickname extension
 * method. Both build an EntityHandle from the Player and call NicknameMixinAccessors.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class NicknameMixinOnPlayer
{
    extension(in Player shape)
    {
        public NativeString256 Nickname
        {
            get
            {
                var handle = EntityHandle.Of(in shape);
                return NicknameMixinAccessors.GetNickname(in handle);
            }
            set
            {
                var handle = EntityHandle.Of(in shape);
                NicknameMixinAccessors.SetNickname(in handle, value);
            }
        }
    }

    /// <summary>
    /// Performs the same write as the Nickname property setter, but as a method call.
    /// </summary>
    public static void SetNickname(this in Player shape, NativeString256 value)
    {
        var handle = EntityHandle.Of(in shape);
        NicknameMixinAccessors.SetNickname(in handle, value);
    }
}
