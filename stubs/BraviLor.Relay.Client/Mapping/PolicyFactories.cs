// Stand-in for the default mapping policies of BraviLor.Api.Mapping.Policies (Data.Common, Event.Common), by the tags
// of a component or event: an ownership-based one is read from the game on the owner's client and written to the game
// on the others'; a server-authoritative one is only written to the game; any other goes both ways. An event the game
// raises goes to the ECS, one the ECS invokes plays in the game of the clients that do not own what it names; an
// always-propagating event goes both ways, or only the way its tag says.
using BraviLor.Api.Mapping.Policies.Data;
using BraviLor.Api.Mapping.Policies.Event;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Client.State;
using Friflo.Engine.ECS;

namespace BraviLor.Api.Mapping.Policies.Data.Common
{
    public sealed class OwnershipDataPolicyFactory(ClientOwnershipManager ownership) : IMappingDataPolicyFactory
    {
        public IMappingDataPolicy<TContext>? Create<TComponent, TContext>() =>
            typeof(IOwnershipBased).IsAssignableFrom(typeof(TComponent)) && typeof(TContext) == typeof(Entity)
                ? (IMappingDataPolicy<TContext>)(object)new Owned(ownership)
                : null;

        private sealed class Owned(ClientOwnershipManager ownership) : IMappingDataPolicy<Entity>
        {
            public bool CanLoadFromGame(Entity entity) => Owns(entity);

            public bool CanSyncToGame(Entity entity) => !Owns(entity);

            private bool Owns(Entity entity) => entity.TryGetComponent(out MetadataComponent metadata) && ownership.OwnsEntity(metadata);
        }
    }

    public sealed class ServerAuthoritativeDataPolicyFactory : IMappingDataPolicyFactory
    {
        public IMappingDataPolicy<TContext>? Create<TComponent, TContext>() =>
            typeof(IServerAuthoritative).IsAssignableFrom(typeof(TComponent)) ? new ToGame<TContext>() : null;

        private sealed class ToGame<TContext> : IMappingDataPolicy<TContext>
        {
            public bool CanLoadFromGame(TContext context) => false;

            public bool CanSyncToGame(TContext context) => true;
        }
    }

    public sealed class PropagationDataPolicyFactory : IMappingDataPolicyFactory
    {
        public IMappingDataPolicy<TContext>? Create<TComponent, TContext>() => new BothWays<TContext>();

        private sealed class BothWays<TContext> : IMappingDataPolicy<TContext>
        {
            public bool CanLoadFromGame(TContext context) => true;

            public bool CanSyncToGame(TContext context) => true;
        }
    }
}

namespace BraviLor.Api.Mapping.Policies.Event.Common
{
    public sealed class OwnershipEventPolicyFactory(ClientOwnershipManager ownership) : IMappingEventPolicyFactory
    {
        public IMappingEventPolicy<TContext>? Create<TEvent, TContext>() =>
            typeof(IOwnershipBased).IsAssignableFrom(typeof(TEvent)) ? new Owned<TContext>(ownership) : null;

        private sealed class Owned<TContext>(ClientOwnershipManager ownership) : IMappingEventPolicy<TContext>
        {
            public bool PropagatesToEcs(TContext context) => context is not Entity entity || Owns(entity);

            public bool PropagatesToGame(TContext context) => context is not Entity entity || !Owns(entity);

            private bool Owns(Entity entity) => entity.TryGetComponent(out MetadataComponent metadata) && ownership.OwnsEntity(metadata);
        }
    }

    public sealed class AlwaysPropagatesEventPolicyFactory : IMappingEventPolicyFactory
    {
        public IMappingEventPolicy<TContext>? Create<TEvent, TContext>()
        {
            if (typeof(IAlwaysPropagates).IsAssignableFrom(typeof(TEvent)))
                return new Ways<TContext>(true, true);
            if (typeof(IAlwaysPropagatesToEcsOnly).IsAssignableFrom(typeof(TEvent)))
                return new Ways<TContext>(true, false);
            if (typeof(IAlwaysPropagatesToGameOnly).IsAssignableFrom(typeof(TEvent)))
                return new Ways<TContext>(false, true);
            return null;
        }

        private sealed class Ways<TContext>(bool toEcs, bool toGame) : IMappingEventPolicy<TContext>
        {
            public bool PropagatesToEcs(TContext context) => toEcs;

            public bool PropagatesToGame(TContext context) => toGame;
        }
    }
}
