/*
 * Runs the inherited native query over entities with metadata and difficulty components, with no
 * gameplay-level check of its own.
 */
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.Interop.Systems;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMpCSharpMod.ECS.Systems;

internal class DifficultySyncSystem : NativeQuerySystem<MetadataComponent, DifficultyComponent>
{
    public DifficultySyncSystem(ILogger logger) : base(logger)
    {
    }
}
