/*
 * Two sequential structs make up the call surface between mod and game. NativeBinding carries the
 * game's tables inward, one field per receiving part, and ManagedBinding carries the mod's
 * callbacks outward. Each field is the nested binding type of the part that uses it, so its size
 * and layout come from that type. Because both structs are sequential, their field order is the
 * layout the game fills or reads, and adding, removing or moving a field shifts every later one.
 * EnsureValid checks eight of the inward tables by calling each one's own check.
 */
using System.Runtime.InteropServices;
using BraviLor.Api.ECS.Components;
using BraviLor.Cef;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Managers;
using OblivionMpCSharpMod.ECS.Registry;
using OblivionMpCSharpMod.ECS.Systems;
using OblivionMpCSharpMod.ECS.Values;
using OblivionMpCSharpMod.Input;
using OblivionMpCSharpMod.State;
using OblivionMpCSharpMod.UI;

namespace OblivionMpCSharpMod;

/// <summary>
/// The game's function tables, one per part of the mod that calls into the game, as BindNative receives them.
/// </summary>
[StructLayout(LayoutKind.Sequential)]
internal struct NativeBinding
{
    public CefHost.NativeBinding Cef;
    public OblivionMpEntityActorState.NativeBinding EntityActorState;
    public NativeHudControl.NativeBinding HudControl;
    public NativeCharacterCreatorControl.NativeBinding CharacterCreatorControl;
    public NativeMarkerControl.NativeBinding MarkerControl;
    public NativeClientState.NativeBinding OblivionClientState;
    public CellDiscoveryManager.NativeBinding CellDiscovery;
    public TesUeRegistry.NativeBinding TesUeRegistry;
    public NetworkIdRegistry.NativeBinding NetworkIdRegistry;
    public OblivionInputHandler.NativeBinding OblivionInputHandler;
    public DynamicFormSessionReset.NativeBinding GameFlowControl;
    public NativeOblivionMpArchetypeRegistration.NativeBinding NativeOblivionArchetypes;

    /// <summary>
    /// The system tables follow the managers, and each is that system's own binding type. For a
    /// system built on NativeQuerySystem, that is a target plus an update pointer whose pointer
    /// count matches the system's components.
    /// </summary>
    public TransformSyncSystem.NativeBinding TransformSyncSystem;
    public AnimationSyncSystem.NativeBinding AnimationSyncSystem;
    public AppearanceSyncSystem.NativeBinding AppearanceSyncSystem;
    public CharacterIdentitySyncSystem.NativeBinding CharacterIdentitySyncSystem;
    public EquipmentSyncSystem.NativeBinding EquipmentSyncSystem;
    public VitalsSyncSystem.NativeBinding VitalsSyncSystem;
    public AiSyncSystem.NativeBinding AiSyncSystem;
    public PlayerActivitySyncSystem.NativeBinding PlayerActivitySyncSystem;
    public AttributesSyncSystem.NativeBinding AttributesSyncSystem;
    public ParentCellSyncSystem.NativeBinding ParentCellSyncSystem;
    public QuiverSyncSystem.NativeBinding QuiverSyncSystem;
    public DroppedItemExtraDataSyncSystem.NativeBinding DroppedItemExtraDataSyncSystem;
    public ContainerItemsSyncSystem.NativeBinding ContainerItemsSyncSystem;
    public FloraSyncSystem.NativeBinding FloraSyncSystem;
    public AlchemyFormMaterializationSystem.NativeBinding AlchemyFormMaterializationSystem;
    public SpellFormMaterializationSystem.NativeBinding SpellFormMaterializationSystem;
    /// <summary>
    /// The three local-player form systems are named through their generic base, one instantiation
    /// per entry type, so each field has its own type and the three stay separate tables.
    /// </summary>
    public LocalPlayerCharacterFormSyncSystemBase<LocalAlchemyFormEntry>.NativeBinding LocalPlayerCharacterAlchemyFormSyncSystem;
    public LocalPlayerCharacterFormSyncSystemBase<LocalSpellFormEntry>.NativeBinding LocalPlayerCharacterSpellFormSyncSystem;
    public EnchantedItemFormMaterializationSystem.NativeBinding EnchantedItemFormMaterializationSystem;
    public LocalPlayerCharacterFormSyncSystemBase<LocalEnchantedItemFormEntry>.NativeBinding LocalPlayerCharacterEnchantedItemFormSyncSystem;
    public TimeSyncSystem.NativeBinding TimeSyncSystem;
    /// <summary>
    /// WeatherSyncSystem declares no binding of its own; reached through the derived class, its
    /// type is NativeQuerySystem&lt;MetadataComponent, WeatherComponent&gt;.NativeBinding, a target
    /// and one update taking two component pointers.
    /// </summary>
    public WeatherSyncSystem.NativeBinding WeatherSyncSystem;
    public JournalSyncSystem.NativeBinding JournalSyncSystem;
    public WorldStateSyncSystem.NativeBinding WorldStateSyncSystem;
    public DialogueSyncSystem.NativeBinding DialogueSyncSystem;
    public SpokenTopicsSyncSystem.NativeBinding SpokenTopicsSyncSystem;
    public DifficultySyncSystem.NativeBinding DifficultySyncSystem;
    public VisibilityUpdateSystem.NativeBinding VisibilityUpdateSystem;
    public PuppetMirrorSystem.NativeBinding PuppetMirrorSystem;
    public NpcSimulationOwnershipSystem.NativeBinding NpcSimulation;
    public SessionScalingSystem.NativeBinding Scaling;
    public SummonRequestSystem.NativeBinding Summon;

    /// <summary>
    /// Tables for the nested delete implementations of a component and of a set of extensions,
    /// rather than of systems.
    /// </summary>
    public LocalAnimationComponent.NativeEntityDeleteImpl.NativeBinding LocalAnimationComponentDeleteImpl;
    public MappingComponentExtensions.NativeEntityDeleteImpl.NativeBinding MappingComponentDeleteImpl;

    /// <summary>
    /// Widget tables are not part of EnsureValid.
    /// </summary>
    public PingIndicatorWidget.NativeBinding PingIndicatorWidget;
    public ModVersionWidget.NativeBinding ModVersionWidget;
    public LobbyStatusWidget.NativeBinding LobbyStatusWidget;
    public InfoMessageWidget.NativeBinding InfoMessageWidget;
    public GameMessageWidget.NativeBinding GameMessageWidget;
    public AreaManager.NativeBinding AreaManager;

    /// <summary>
    /// The tables the mod cannot run without: the browser's may be absent as a whole, the systems' are checked as each
    /// is bound.
    /// </summary>
    public readonly void EnsureValid()
    {
        // Cef's check is the only one given a name, the path of this field.
        Cef.EnsureValid("NativeBinding.Cef");
        // The other seven calls take no argument and follow the field order, passing over the HUD,
        // character creator, marker, cell discovery and input tables between them.
        EntityActorState.EnsureValid();
        OblivionClientState.EnsureValid();
        TesUeRegistry.EnsureValid();
        NetworkIdRegistry.EnsureValid();
        GameFlowControl.EnsureValid();
        NativeOblivionArchetypes.EnsureValid();
        AreaManager.EnsureValid();
    }
}

/// <summary>The mod's callback tables the game calls, as GetManagedBinding hands them over.</summary>
[StructLayout(LayoutKind.Sequential)]
internal struct ManagedBinding
{
    /// <summary>
    /// Its order, from Area to the three materialization tables, is what the game reads; the mod's
    /// part types define each entry's layout.
    /// </summary>
    public AreaManager.ManagedBinding Area;
    public BraviLor.Relay.Client.NativeMappedEventManager.ManagedBinding NativeMappedEventManager;
    public BraviLor.Relay.Client.Mapping.Policies.NativeMappingPolicyDirectory.ManagedBinding NativeMappingPolicyDirectory;
    public OblivionMpAreaState.ManagedBinding OblivionMpAreaState;
    public CellDiscoveryManager.ManagedBinding CellDiscovery;
    /// <summary>
    /// The three materialization tables are named through the generic base with the form component
    /// as argument, one separate type per form kind.
    /// </summary>
    public FormMaterializationSystemBase<BraviLor.Relay.Common.Oblivion.ECS.Components.AlchemyFormComponent>.ManagedBinding AlchemyFormMaterializationSystem;
    public FormMaterializationSystemBase<BraviLor.Relay.Common.Oblivion.ECS.Components.SpellFormComponent>.ManagedBinding SpellFormMaterializationSystem;
    public FormMaterializationSystemBase<BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent>.ManagedBinding EnchantedItemFormMaterializationSystem;
}
