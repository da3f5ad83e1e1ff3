using Friflo.Engine.ECS;
using Ixdetro.Native.Container;

namespace OblivionMp.Quests.Serverside.State;

/// A named variable owned by the instance it hangs from
public struct QuestVarComponent : IComponent
{
    /// The name of the variable, local to its quest
    public NativeString64 Name;

    /// The current value of the variable
    public int Value;
}
