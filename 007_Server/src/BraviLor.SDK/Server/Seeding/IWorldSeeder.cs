using BraviLor.SDK.Archetypes.Core;

namespace BraviLor.SDK.Server.Seeding;

/// <summary>Fills the world with the entities that belong to it as a whole.</summary>
public interface IWorldSeeder
{
    void Seed(World world);
}
