using BraviLor.SDK.Archetypes.Core;

namespace BraviLor.SDK.Server.Seeding;

/// <summary>Fills a cell with its entities the first time the cell is seeded.</summary>
public interface ICellSeeder
{
    void Seed(Cell cell);
}
