/*
 * Builds the client's dependency container and the two-way link between managed services and their
 * native handlers. A single process-wide DI instance holds the container; Init fills it with
 * logging, mod data, the ECS store, RPC, mapping policies, networked state, CEF UI messaging and
 * mod loading, and the read-only properties resolve services from it on demand. Calls are expected
 * in order: Init first, then BindNative, which hands each native handler struct to its managed
 * service or ECS system, then GetManagedBinding, which collects managed handles for the native
 * side. All three steps share the one Container, so each step sees the registrations and bindings
 * made before it.
 */
using System;
using System.IO;
using DryIoc;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Managers;
using OblivionMpCSharpMod.ECS.Registry;
using OblivionMpCSharpMod.ECS.Systems;
using OblivionMpCSharpMod.ECS.Values;
using OblivionMpCSharpMod.Input;
using OblivionMpCSharpMod.Interop.Systems;
using OblivionMpCSharpMod.Interpolation;
using OblivionMpCSharpMod.Logging;
using OblivionMpCSharpMod.Mappings;
using OblivionMpCSharpMod.State;
using OblivionMpCSharpMod.UI;
using BraviLor.Api.DI;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.ECS.Managers;
using BraviLor.Api.ECS.Registry;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Mapping;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Events;
using BraviLor.Api.Mapping.Policies.Data;
using BraviLor.Api.Mapping.Policies.Data.Common;
using BraviLor.Api.Mapping.Policies.Event;
using BraviLor.Api.Mapping.Policies.Event.Common;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.ECS.Archetypes;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Jobs;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.ECS.Registry;
using BraviLor.Api.Multiplayer.ECS.Systems;
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.Api.Multiplayer.Serialization;
using BraviLor.Api.State;
using BraviLor.Cef;
using BraviLor.Cef.Content;
using BraviLor.Cef.Messaging;
using BraviLor.Cef.Rpc;
using BraviLor.Modloader;
using BraviLor.Relay.Client;
using BraviLor.Relay.Client.Host;
using BraviLor.Relay.Client.Mapping.Policies;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Registry;
using BraviLor.SDK.Client;

namespace OblivionMpCSharpMod;

sealed class DI : DependencyContainerBase
{
   /// <summary>
   /// The instance exists from type initialisation, but its Container is only filled by Init, so no
   /// property below should be read before Init has run.
   /// </summary>
   internal static DI Instance { get; } = new DI();

   /// <summary>
   /// Each property calls Container.Resolve on every read. BindNative binds the instance that
   /// resolve returns, so a later read returns that same bound object only when the type's
   /// registration reuses instances.
   /// </summary>
   public ILoggerFactory LoggerFactory => Container.Resolve<ILoggerFactory>();
   public ILogger Logger => Container.Resolve<ILogger>();
   public NetworkSessionStats NetStats => Container.Resolve<NetworkSessionStats>();
   public Store World => Container.Resolve<Store>();
   public LocalAnimationComponent.NativeEntityDeleteImpl LocalAnimationComponentDeleteImpl => Container.Resolve<LocalAnimationComponent.NativeEntityDeleteImpl>();
   public MappingComponentExtensions.NativeEntityDeleteImpl MappingComponentDeleteImpl => Container.Resolve<MappingComponentExtensions.NativeEntityDeleteImpl>();
   public EntityDeleteManager DeleteManager => Container.Resolve<EntityDeleteManager>();
   public ClientEcsUpdateLoop EcsLoop => Container.Resolve<ClientEcsUpdateLoop>();
   public DataSideChannel SideChannel => Container.Resolve<DataSideChannel>();
   public IMappedEventManager MappedEventManager => Container.Resolve<IMappedEventManager>();
   public HotSwappableRelayClient RelayClient => Container.Resolve<HotSwappableRelayClient>();
   public NativeClientState OblivionClientState => Container.Resolve<NativeClientState>();
   public CellDiscoveryManager CellDiscovery => Container.Resolve<CellDiscoveryManager>();
   public OblivionMpNetworkedEntityState NetworkedEntityState => Container.Resolve<OblivionMpNetworkedEntityState>();
   public INativeComponentRegistry NativeComponentRegistry => Container.Resolve<INativeComponentRegistry>();
   public OblivionMpPawnState OblivionMpPawnState => Container.Resolve<OblivionMpPawnState>();
   public OblivionMpAreaState OblivionMpAreaState => Container.Resolve<OblivionMpAreaState>();
   public OblivionMpEntityActorState EntityActorState => Container.Resolve<OblivionMpEntityActorState>();

   public NativeHudControl HudControl => Container.Resolve<NativeHudControl>();
   public NativeCharacterCreatorControl CharacterCreatorControl => Container.Resolve<NativeCharacterCreatorControl>();
   public NativeMarkerControl MarkerControl => Container.Resolve<NativeMarkerControl>();

   public ConnectionManager Connection => Container.Resolve<ConnectionManager>();
   public OblivionMpRpc Rpc => Container.Resolve<OblivionMpRpc>();

   public PingIndicatorWidget PingIndicatorWidget => Container.Resolve<PingIndicatorWidget>();
   public ModVersionWidget ModVersionWidget => Container.Resolve<ModVersionWidget>();
   public LobbyStatusWidget LobbyStatusWidget => Container.Resolve<LobbyStatusWidget>();
   public InfoMessageWidget InfoMessageWidget => Container.Resolve<InfoMessageWidget>();
   public GameMessageWidget GameMessageWidget => Container.Resolve<GameMessageWidget>();
   public AreaManager AreaManager => Container.Resolve<AreaManager>();
   public TesUeRegistry TesUeRegistry => Container.Resolve<TesUeRegistry>();
   public NetworkIdRegistry NetworkIdRegistry => Container.Resolve<NetworkIdRegistry>();
   public DynamicFormRegistry DynamicFormRegistry => Container.Resolve<DynamicFormRegistry>();
   public DynamicFormSessionReset DynamicFormSessionReset => Container.Resolve<DynamicFormSessionReset>();
   public OblivionInputHandler OblivionInputHandler => Container.Resolve<OblivionInputHandler>();
   public CefHost Cef => Container.Resolve<CefHost>();
   public CellMasterRotationService CellMasterRotationService => Container.Resolve<CellMasterRotationService>();

   public ClientOblivionMpArchetypeRegistration OblivionArchetypes => Container.Resolve<ClientOblivionMpArchetypeRegistration>();

   public NativeOblivionMpArchetypeRegistration NativeOblivionArchetypes => Container.Resolve<NativeOblivionMpArchetypeRegistration>();

   public IComponentFieldMappingRegistry MappedField => Container.Resolve<IComponentFieldMappingRegistry>();

   public ModLoader ModLoader => Container.Resolve<ModLoader>();

   public void Init(string modDirectory, AppConfig config)
   {
      // Runs before any Container call in this method, since every registration below goes through
      // the base class's Container.
      base.Init();

      // Every log entry from the factory is routed through InteropLoggerProvider, and the shared
      // logger is created under the single category "C#".
      var loggerFactory = Microsoft.Extensions.Logging.LoggerFactory.Create(builder =>
         builder.AddProvider(new InteropLoggerProvider()));
      var logger = loggerFactory.CreateLogger("C#");
      // Both instances are registered before the Logger property is read on the next lines,
      // because that property resolves ILogger from the container.
      Container.RegisterInstance(loggerFactory);
      Container.RegisterInstance(logger);
      Logger.LogDebug("Initializing DI...");

      // LaunchParameters receives the logger directly, because it is built before any
      // container-made service exists. The same instance is then registered and also passed into
      // ModData.
      var launch = new LaunchParameters(logger);
      Container.RegisterInstance(launch);

      Container.RegisterInstance(new ModData(modDirectory, config, launch));

      Container.Register<EntityStore>();
      // RegisterMany exposes the store under the service types it implements, internal ones
      // included, so consumers asking for any of those types reach this registration.
      Container.RegisterMany<Store>(nonPublicServiceTypes: true);

      // Runs the SDK's own registrations after the store and mod data exist in the container.
      this.RegisterBraviLorSdk();

      // Two keyed registrations of the same type, one under Perm and one under Temp. A consumer
      // picks one by its key, and the two are registered separately.
      Container.Register<RpcOffsetProvider>(serviceKey: OffsetProviderKey.Perm);
      Container.Register<RpcOffsetProvider>(serviceKey: OffsetProviderKey.Temp);

      // Registered for object, so DryIoc applies it to every resolved service whatever its type;
      // only RpcBase instances are changed. Each RPC object is given the relay client, the
      // serializer and the ReceiveSystem's scheduler after construction, so RPC classes need no
      // constructor parameters for them.
      Container.RegisterInitializer<object>((obj, s) =>
      {
         if (obj is RpcBase rb)
         {
            rb.RelayClient = s.Resolve<IRpcClient>();
            rb.Serializer = s.Resolve<IRelaySerializer>();
            // Resolves ReceiveSystem inside the initializer, so creating any RpcBase also brings
            // ReceiveSystem into being if it has not been created yet.
            rb.Scheduler = s.Resolve<ReceiveSystem>().Scheduler;
         }
      });

      // Three delete implementations share the IEntityDeleteImpl service type. Each concrete type
      // is also registered on its own, so the properties above can resolve it directly and
      // BindNative can hand it native handlers.
      Container.Register<DisposableEntityDeleteImpl>();
      Container.RegisterReused<IEntityDeleteImpl, DisposableEntityDeleteImpl>();
      
      Container.Register<LocalAnimationComponent.NativeEntityDeleteImpl>();
      Container.RegisterReused<IEntityDeleteImpl, LocalAnimationComponent.NativeEntityDeleteImpl>();
      
      Container.Register<MappingComponentExtensions.NativeEntityDeleteImpl>();
      Container.RegisterReused<IEntityDeleteImpl, MappingComponentExtensions.NativeEntityDeleteImpl>();
      
      Container.Register<EntityDeleteManager>();
      
      Container.RegisterInstance(new NetworkSessionStats(Guid.Empty.ToString(), 0, 1000));

      // Registry
      Container.Register<IAreaComponentRegistration, OblivionAreaRegistration>();
      Container.Register<IAreaComponentRegistry, AreaComponentRegistry>();
      Container.Register<IPlayerComponentRegistration, OblivionPlayerRegistration>();
      Container.Register<IPlayerComponentRegistry, PlayerComponentRegistry>();
      Container.Register<IWorldComponentRegistration, OblivionWorldRegistration>();
      Container.Register<IWorldComponentRegistry, WorldComponentRegistry>();
      Container.Register<ICellComponentRegistration, OblivionCellRegistration>();
      Container.Register<ICellComponentRegistry, CellComponentRegistry>();
      Container.Register<INativeComponentRegistration, DefaultNativeComponentRegistration>();
      Container.Register<INativeComponentRegistration, OblivionNativeRegistration>();
      Container.Register<INativeComponentRegistration, LocalOblivionNativeRegistration>();
      Container.Register<INativeComponentRegistration, Mappings.OblivionEventsRegistration>();
      Container.Register<INativeComponentRegistry, NativeComponentRegistry>();

      // Archetypes
      Container.RegisterMany<DefaultAreaArchetypeRegistration>(nonPublicServiceTypes: true);
      Container.RegisterMany<DefaultPlayerArchetypeRegistration>(nonPublicServiceTypes: true);
      Container.RegisterMany<DefaultCellArchetypeRegistration>(nonPublicServiceTypes: true);
      Container.RegisterMany<DefaultWorldArchetypeRegistration>(nonPublicServiceTypes: true);
      Container.RegisterMany<ClientOblivionMpArchetypeRegistration>(nonPublicServiceTypes: true);
      Container.Register<NativeOblivionMpArchetypeRegistration>();

      // Serializer
      Container.Register<IRelaySerializerRegistration, DefaultRelaySerializerRegistration>();
      Container.Register<IRelaySerializer, RelaySerializer>();

      // Mapping
      Container.Register<IMappingDataPolicyFactory, OwnershipDataPolicyFactory>();
      Container.Register<IMappingDataPolicyFactory, ServerAuthoritativeDataPolicyFactory>();
      Container.Register<IMappingDataPolicyFactory, PropagationDataPolicyFactory>();
      Container.Register<IMappingEventPolicyFactory, OwnershipEventPolicyFactory>();
      Container.Register<IMappingEventPolicyFactory, AlwaysPropagatesEventPolicyFactory>();

      // Only interface service types are registered, so IMappingPolicyDirectory resolves to
      // NativeMappingPolicyDirectory. GetManagedBinding relies on that when it casts the resolved
      // directory back to this class.
      Container.RegisterMany<NativeMappingPolicyDirectory>(serviceTypeCondition: t => t.IsInterface, nonPublicServiceTypes: true);
      // Runs whenever an IMappingPolicyDirectory is produced, and fills it with every registered
      // data and event policy factory as its defaults. The cast assumes the implementation derives
      // from MappingPolicyDirectory; any other implementation makes it throw InvalidCastException.
      Container.RegisterInitializer<IMappingPolicyDirectory>((iface, s) =>
      {
         var mappingPolicyDirectory = (MappingPolicyDirectory) iface;

         // ResolveMany returns the factories from the registrations above: Ownership,
         // ServerAuthoritative and Propagation for data, and Ownership and AlwaysPropagates for
         // events. Each is registered as a default.
         foreach (var dataFactory in s.ResolveMany<IMappingDataPolicyFactory>())
         {
            mappingPolicyDirectory.RegisterDefaultData(dataFactory);
         }

         foreach (var eventFactory in s.ResolveMany<IMappingEventPolicyFactory>())
         {
            mappingPolicyDirectory.RegisterDefaultEvent(eventFactory);
         }
      });

      Container.Register<IMappedEntityManager<nint>, MappedEntityManager<nint>>();
      // Registered under its service types. GetManagedBinding casts the resolved
      // IMappedEventManager to NativeMappedEventManager, so that interface must stay served by
      // this class.
      Container.RegisterMany<NativeMappedEventManager>(nonPublicServiceTypes: true);
      Container.Register<OblivionMappingPolicyDirectory>();
      Container.RegisterMany<ComponentFieldMappingRegistry>(serviceTypeCondition: t => t.IsInterface, nonPublicServiceTypes: true);

      Container.Register<DataSideChannel>();

      // The relay client is exposed under its service types, so IRpcClient, which the RPC
      // initializer above resolves, can come from this registration when the class implements it.
      Container.RegisterMany<HotSwappableRelayClient>(nonPublicServiceTypes: true);
      // Networked Entity manager
      Container.Register<NetworkedEntityManager>();
      // The concrete manager and its interface are registered separately, the same pattern as the
      // delete implementations, so both names resolve to managed services.
      Container.RegisterReused<INetworkedEntityManager, NetworkedEntityManager>();
      Container.Register<RelayClientService>();
      Container.Register<ReceiveSystem>();
      Container.Register<ClientEcsUpdateLoop>();
      Container.RegisterMany<ClientNetworkTime>(nonPublicServiceTypes: true);
      // The client variant of the server-side settings is registered as a fixed instance built
      // right here.
      Container.RegisterInstance(ServerSideSettings.Client());
      // Three networked component registrations and two job registrations share their service
      // types. Their registries are registered right after.
      Container.Register<INetworkedComponentRegistration, DefaultNetworkedComponentRegistration>();
      Container.Register<INetworkedComponentRegistration, OblivionNetworkedComponentRegistration>();
      Container.Register<INetworkedComponentRegistration, ReplicatedShapeRegistration>();
      Container.Register<INetworkedComponentRegistry, NetworkedComponentRegistry>();
      Container.Register<INetworkedComponentJobRegistration, DefaultNetworkedComponentJobRegistration>();
      Container.Register<INetworkedComponentJobRegistration, Mappings.LocalOblivionComponentJobRegistration>();
      Container.Register<NetworkedComponentJobRegistry>();
      Container.Register<ClientState>();
      Container.Register<NativeClientState>();
      Container.Register<OblivionMpNetworkedEntityState>();
      Container.Register<NetworkedOwnershipManager>();
      Container.Register<ClientOwnershipManager>();
      Container.Register<ClientNetworkedEntityState>();
      // ClientNetworkedEntityState is registered both as itself and under IClientEntityManager.
      Container.RegisterReused<IClientEntityManager, ClientNetworkedEntityState>();
      Container.Register<OblivionMpPlayerState>();
      Container.Register<OblivionMpPawnState>();
      Container.Register<OblivionMpAreaState>();
      Container.Register<ConnectionManager>();
      Container.Register<OblivionMpEntityActorState>();

      Container.Register<NativeHudControl>();
      Container.Register<NativeCharacterCreatorControl>();
      Container.Register<NativeMarkerControl>();

      Container.Register<OblivionMpEventBus>();
      Container.Register<ArchetypeEventRouter>();

      // A fresh default-constructed InterpolationSettings instance is registered, so every
      // consumer of InterpolationSettings receives this one object.
      Container.RegisterInstance(new InterpolationSettings());
      Container.Register<IInterpolationRegistration, OblivionInterpolationRegistration>();
      Container.Register<InterpolationSystemRegistry>();

      Container.Register<NativeComponentLogger>();

      Container.Register<TesUeRegistry>();
      Container.Register<NetworkIdRegistry>();
      Container.Register<DynamicFormRegistry>();
      Container.Register<DynamicFormSessionReset>();
      Container.Register<OblivionInputHandler>();

      Container.Register<CefContentSettings>();
      // The CEF glue settings are built once and run CEF in background-thread mode.
      Container.RegisterDelegate<CefGlueSettings>(_ => new(CefGlueMode.BackgroundThread), Reuse.Singleton);
      // The host is built by hand rather than by constructor injection, because its page message
      // sink wraps the dispatcher's CefUiDeliver method. Resolving CefHost therefore also resolves
      // PageMessageDispatcher, which is registered a few lines further down. That is fine because
      // the delegate only runs at resolve time.
      Container.RegisterDelegate<CefHost>(r => new CefHost(r.Resolve<CefContentSettings>(), r.Resolve<CefGlueSettings>(), new PageMessageSink(r.Resolve<PageMessageDispatcher>().CefUiDeliver)), Reuse.Singleton);

      Container.Register<PageMessageCallbackRegistry>(Reuse.Singleton);
      Container.Register<PageMessageDispatcher>(Reuse.Singleton);
      Container.RegisterDelegate(r => new CefConfiguration(r.Resolve<PageMessageCallbackRegistry>(), r.Resolve<CefContentSettings>()), Reuse.Singleton);
      // The page message transport resolves to the same singleton CefHost, so page messaging and
      // the Cef property work through one host instance.
      Container.RegisterDelegate<IPageMessageTransport>(r => r.Resolve<CefHost>(), Reuse.Singleton);
      Container.Register<PageMessaging>(Reuse.Singleton);
      Container.Register<CefMessagingStartup>();

      // The game thread queue, RPC handler registry, message pump and binder are all singletons.
      // Every consumer shares one queue and one set of handlers.
      Container.Register<GameThreadQueue>(Reuse.Singleton);
      Container.Register<CefRpcHandlerRegistry>(Reuse.Singleton);
      Container.Register<CefMessagePump>(Reuse.Singleton);
      Container.Register<CefRpcBinder>(Reuse.Singleton);

      Container.Register<CellMasterRotationService>();

      Container.Register<OblivionMpSynchronizer>();
      Container.Register<OblivionMpLevelTransitionConnectionController>();
      Container.Register<OblivionMpRpc>();
      Container.Register<RpcHandlers>();
      Container.Register<CellDiscoveryManager>();

      Container.Register<PingIndicatorWidget>();
      Container.Register<PingWidgetUpdater>();
      Container.Register<ModVersionWidget>();
      Container.Register<LobbyStatusWidget>();
      Container.Register<InfoMessageWidget>();
      Container.Register<GameMessageWidget>();
      Container.Register<LobbyStatusCoordinator>();
      Container.Register<DisconnectBannerCoordinator>();
      Container.Register<RebirthPromptCoordinator>();

      Container.Register<AreaManager>();

      // Mod loader
      Container.Register<ModLoader>();
      // The flag passed here is left as the settings type defines it.
      Container.RegisterInstance(new ModLoaderSettings(false));
      Container.Register<LoadingPhaseManager>();
      Container.Register<CurrentLoadingState>();
      // Mods are located once, right now, from modDirectory. The resulting collection is
      // registered as a fixed instance, so mods added to the folder later are not seen without
      // another Init.
      var pathSettings = new PathSettings(modDirectory);
      var locator = new ModLocator(pathSettings, logger);
      Container.RegisterInstance(locator);
      Container.RegisterInstance(locator.LocateMods());
      Container.RegisterInstance(pathSettings);

      Logger.LogDebug("DI initialized.");
   }

   /// <summary>
   /// Binds a registered managed system to its matching native handler struct. Logs and returns when the system wasn't registered.
   /// </summary>
   void BindSystem<TSystem, TNativeBinding>(TNativeBinding nativeBinding)
      where TSystem : BaseSystem, INativeBindable<TNativeBinding>
      where TNativeBinding : unmanaged
   {
      // Only systems already added to the store can be bound. A missing system is logged at debug
      // level and skipped, so BindNative carries on with the next system instead of failing.
      if (!World.TryGetSystem<TSystem>(out var system))
      {
         Logger.LogDebug("System {} not found in world.", typeof(TSystem).Name);
         return;
      }
      system.BindNative(nativeBinding);
   }

   void RegisterSchemeSmokeTest()
   {
      // The test pages folder is found next to the CEF runtime library. For example, a library at
      // mods/cef/runtime.dll gives the folder mods/cef/testpages/bravilor-mod.
      var runtimeLibraryPath = Cef.RuntimeLibraryPath;
      if (runtimeLibraryPath == null)
      {
         // A missing library path, directory name or test folder each ends the method quietly, so
         // the scheme is only registered when the pages are actually present.
         return;
      }
      var moduleDirectory = Path.GetDirectoryName(runtimeLibraryPath);
      if (moduleDirectory == null)
      {
         return;
      }
      var testPagesDirectory = Path.Combine(moduleDirectory, "testpages", "bravilor-mod");
      if (!Directory.Exists(testPagesDirectory))
      {
         return;
      }
      // Serves the folder's files under the schemecheck host of the bravilor scheme, as the log
      // line states.
      Cef.RegisterFolder("schemecheck", testPagesDirectory);
      Logger.LogInformation("[Cef] bravilor://schemecheck/ serves the CEF module's test pages.");
   }

   public void BindNative(NativeBinding binding)
   {
      // Runs before any component is bound, so the whole binding struct is checked before a single
      // handler is handed over.
      binding.EnsureValid();

      // The CEF host is bound first, and the test page scheme is registered only after it has its
      // native side.
      Cef.BindNative(binding.Cef);
      RegisterSchemeSmokeTest();
      EntityActorState.BindNative(binding.EntityActorState);
      HudControl.BindNative(binding.HudControl);
      CharacterCreatorControl.BindNative(binding.CharacterCreatorControl);
      MarkerControl.BindNative(binding.MarkerControl);
      OblivionClientState.BindNative(binding.OblivionClientState);
      CellDiscovery.BindNative(binding.CellDiscovery);
      TesUeRegistry.BindNative(binding.TesUeRegistry);
      NetworkIdRegistry.BindNative(binding.NetworkIdRegistry);
      OblivionInputHandler.BindNative(binding.OblivionInputHandler);
      // The session reset is given the binding's GameFlowControl handler, not a field named after
      // itself.
      DynamicFormSessionReset.BindNative(binding.GameFlowControl);
      // Takes no native handler. It is called at this point in the sequence, after the registries
      // and the input handler have been bound.
      CellMasterRotationService.Register();
      
      // Archetype binding comes before the system bindings below.
      NativeOblivionArchetypes.BindNative(binding.NativeOblivionArchetypes);

      // Each call pairs a system type with its nested NativeBinding struct. The alchemy, spell and
      // enchanted item sync systems use their shared generic base's NativeBinding type instead.
      // Systems missing from the store are skipped by BindSystem. The last three read the
      // binding's NpcSimulation, Scaling and Summon fields.
      BindSystem<TransformSyncSystem, TransformSyncSystem.NativeBinding>(binding.TransformSyncSystem);
      BindSystem<AnimationSyncSystem, AnimationSyncSystem.NativeBinding>(binding.AnimationSyncSystem);
      BindSystem<AppearanceSyncSystem, AppearanceSyncSystem.NativeBinding>(binding.AppearanceSyncSystem);
      BindSystem<CharacterIdentitySyncSystem, CharacterIdentitySyncSystem.NativeBinding>(binding.CharacterIdentitySyncSystem);
      BindSystem<EquipmentSyncSystem, EquipmentSyncSystem.NativeBinding>(binding.EquipmentSyncSystem);
      BindSystem<VitalsSyncSystem, VitalsSyncSystem.NativeBinding>(binding.VitalsSyncSystem);
      BindSystem<AiSyncSystem, AiSyncSystem.NativeBinding>(binding.AiSyncSystem);
      BindSystem<PlayerActivitySyncSystem, PlayerActivitySyncSystem.NativeBinding>(binding.PlayerActivitySyncSystem);
      BindSystem<AttributesSyncSystem, AttributesSyncSystem.NativeBinding>(binding.AttributesSyncSystem);
      BindSystem<ParentCellSyncSystem, ParentCellSyncSystem.NativeBinding>(binding.ParentCellSyncSystem);
      BindSystem<QuiverSyncSystem, QuiverSyncSystem.NativeBinding>(binding.QuiverSyncSystem);
      BindSystem<DroppedItemExtraDataSyncSystem, DroppedItemExtraDataSyncSystem.NativeBinding>(binding.DroppedItemExtraDataSyncSystem);
      BindSystem<ContainerItemsSyncSystem, ContainerItemsSyncSystem.NativeBinding>(binding.ContainerItemsSyncSystem);
      BindSystem<FloraSyncSystem, FloraSyncSystem.NativeBinding>(binding.FloraSyncSystem);
      BindSystem<AlchemyFormMaterializationSystem, AlchemyFormMaterializationSystem.NativeBinding>(binding.AlchemyFormMaterializationSystem);
      BindSystem<SpellFormMaterializationSystem, SpellFormMaterializationSystem.NativeBinding>(binding.SpellFormMaterializationSystem);
      BindSystem<LocalPlayerCharacterAlchemyFormSyncSystem, LocalPlayerCharacterFormSyncSystemBase<LocalAlchemyFormEntry>.NativeBinding>(binding.LocalPlayerCharacterAlchemyFormSyncSystem);
      BindSystem<LocalPlayerCharacterSpellFormSyncSystem, LocalPlayerCharacterFormSyncSystemBase<LocalSpellFormEntry>.NativeBinding>(binding.LocalPlayerCharacterSpellFormSyncSystem);
      BindSystem<EnchantedItemFormMaterializationSystem, EnchantedItemFormMaterializationSystem.NativeBinding>(binding.EnchantedItemFormMaterializationSystem);
      BindSystem<LocalPlayerCharacterEnchantedItemFormSyncSystem, LocalPlayerCharacterFormSyncSystemBase<LocalEnchantedItemFormEntry>.NativeBinding>(binding.LocalPlayerCharacterEnchantedItemFormSyncSystem);
      BindSystem<TimeSyncSystem, TimeSyncSystem.NativeBinding>(binding.TimeSyncSystem);
      BindSystem<WeatherSyncSystem, WeatherSyncSystem.NativeBinding>(binding.WeatherSyncSystem);
      BindSystem<JournalSyncSystem, JournalSyncSystem.NativeBinding>(binding.JournalSyncSystem);
      BindSystem<WorldStateSyncSystem, WorldStateSyncSystem.NativeBinding>(binding.WorldStateSyncSystem);
      BindSystem<DialogueSyncSystem, DialogueSyncSystem.NativeBinding>(binding.DialogueSyncSystem);
      BindSystem<SpokenTopicsSyncSystem, SpokenTopicsSyncSystem.NativeBinding>(binding.SpokenTopicsSyncSystem);
      BindSystem<DifficultySyncSystem, DifficultySyncSystem.NativeBinding>(binding.DifficultySyncSystem);
      BindSystem<VisibilityUpdateSystem, VisibilityUpdateSystem.NativeBinding>(binding.VisibilityUpdateSystem);
      BindSystem<PuppetMirrorSystem, PuppetMirrorSystem.NativeBinding>(binding.PuppetMirrorSystem);
      BindSystem<NpcSimulationOwnershipSystem, NpcSimulationOwnershipSystem.NativeBinding>(binding.NpcSimulation);
      BindSystem<SessionScalingSystem, SessionScalingSystem.NativeBinding>(binding.Scaling);
      BindSystem<SummonRequestSystem, SummonRequestSystem.NativeBinding>(binding.Summon);

      // Both delete implementations are resolved by their concrete registrations, so these are the
      // objects bound here. Whether IEntityDeleteImpl consumers get these same bound objects
      // depends on RegisterReused.
      LocalAnimationComponentDeleteImpl.BindNative(binding.LocalAnimationComponentDeleteImpl);
      MappingComponentDeleteImpl.BindNative(binding.MappingComponentDeleteImpl);

      // The widgets and the area manager receive their native handlers last.
      PingIndicatorWidget.BindNative(binding.PingIndicatorWidget);
      ModVersionWidget.BindNative(binding.ModVersionWidget);
      LobbyStatusWidget.BindNative(binding.LobbyStatusWidget);
      InfoMessageWidget.BindNative(binding.InfoMessageWidget);
      GameMessageWidget.BindNative(binding.GameMessageWidget);
      AreaManager.BindNative(binding.AreaManager);
   }

   /// <summary>
   /// Collects managed-side handles for the native side, so it is meant to be called after Init.
   /// Two casts depend on the Init registrations: MappedEventManager must be
   /// NativeMappedEventManager, and the resolved IMappingPolicyDirectory must be
   /// NativeMappingPolicyDirectory. The three materialization systems are fetched with GetSystem
   /// rather than TryGetSystem, so they are expected to be present in the store. Unlike BindSystem,
   /// nothing here skips a missing system.
   /// </summary>
   public ManagedBinding GetManagedBinding()
   {
      return new ManagedBinding
      {
         Area = AreaManager.GetManagedBinding(),
         NativeMappedEventManager = ((NativeMappedEventManager)MappedEventManager).GetManagedBinding(),
         NativeMappingPolicyDirectory = ((NativeMappingPolicyDirectory)Container.Resolve<IMappingPolicyDirectory>()).GetManagedBinding(),
         OblivionMpAreaState = OblivionMpAreaState.GetManagedBinding(),
         CellDiscovery = CellDiscovery.GetManagedBinding(),
         AlchemyFormMaterializationSystem = World.GetSystem<AlchemyFormMaterializationSystem>().GetManagedBinding(),
         SpellFormMaterializationSystem = World.GetSystem<SpellFormMaterializationSystem>().GetManagedBinding(),
         EnchantedItemFormMaterializationSystem = World.GetSystem<EnchantedItemFormMaterializationSystem>().GetManagedBinding()
      };
   }
}
