using OblivionMP.SDK.Common.Archetypes.Mixins;

namespace OblivionMp.Quests.Serverside.World;

internal sealed partial class WorldFlags
{
    /// <summary>
    /// Where the flag of that name sits in the world's flags, or -1 when it is not set.
    /// </summary>
    private static int IndexOf(WorldState flags, string name)
    {
        for (int i = 0; i < flags.FlagsCount; i++)
        {
            if (flags.GetFlags(i).Name.ToString() == name)
                return i;
        }


        return -1;
    }
}
