// Stand-in for the game's side of BindNative: the native tables it hands the client mod, filled with the game stand-in's
// own functions. Each table's target is its number here, so a shared function can tell the tables apart.
using OblivionMpCSharpMod;

namespace Game;

internal static unsafe class Tables
{
    public static NativeBinding Build()
    {
        var binding = new NativeBinding();
        binding.EntityActorState = new()
        {
            Target = 1,
            SpawnActor = &CoreNatives.SpawnActor,
            TakeSpawned = &CoreNatives.TakeSpawned,
            AttachActor = &CoreNatives.AttachActor,
            DetachActor = &CoreNatives.DetachActor,
            DespawnActor = &CoreNatives.DespawnActor,
            DisableRef = &CoreNatives.DisableRef,
            BringRef = &CoreNatives.BringRef,
            GetLocalPlayerPawn = &CoreNatives.GetLocalPlayerPawn,
            GetLocalPlayerRefId = &CoreNatives.GetLocalPlayerRefId,
        };
        binding.OblivionClientState = new() { Target = 2, OnConnected = &CoreNatives.OnConnected, OnDisconnected = &CoreNatives.OnDisconnected };
        binding.CellDiscovery = new()
        {
            Target = (void*)3,
            RequestCellDiscovery = &CoreNatives.RequestCellDiscovery,
            TryGetActorCell = &CoreNatives.TryGetActorCell,
        };
        binding.TesUeRegistry = new() { Target = 4, FindBaseId = &CoreNatives.FindBaseId, FindOwner = &CoreNatives.FindOwner };
        binding.NetworkIdRegistry = new() { Target = 5, Update = &CoreNatives.UpdateNetworkIds };
        binding.GameFlowControl = new() { Target = 6, ResetDynamicForms = &CoreNatives.ResetDynamicForms };
        binding.NativeOblivionArchetypes = new() { Target = 7, RegisterArchetype = &CoreNatives.RegisterArchetype };
        binding.AreaManager = new() { Target = 8, OnJoinedArea = &CoreNatives.OnJoinedArea, OnLeftArea = &CoreNatives.OnLeftArea };
        binding.MappingComponentDeleteImpl = new() { Target = (void*)9, OnEntityDeleteHandler = &CoreNatives.OnMappedEntityDeleted };
        binding.LocalAnimationComponentDeleteImpl = new() { Target = (void*)10, OnEntityDeleteHandler = &CoreNatives.OnAnimatedEntityDeleted };
        binding.InfoMessageWidget = new() { Target = 21, Show = &UiNatives.ShowText, Hide = &UiNatives.HideText };
        binding.LobbyStatusWidget = new() { Target = 22, Show = &UiNatives.ShowText, Hide = &UiNatives.HideText };
        binding.ModVersionWidget = new() { Target = 23, Show = &UiNatives.ShowText, Hide = &UiNatives.HideText };
        binding.PingIndicatorWidget = new() { Target = 24, Show = &UiNatives.ShowPing, Hide = &UiNatives.HidePing };
        binding.GameMessageWidget = new() { Target = 25, Show = &UiNatives.ShowGameMessage };
        binding.HudControl = new() { Target = 26, SetHudVisible = &UiNatives.SetHudVisible };
        binding.CharacterCreatorControl = new() { Target = 27, OpenCharacterCreator = &UiNatives.OpenCharacterCreator };
        binding.MarkerControl = new() { Target = 28, SetMarker = &UiNatives.SetMarker, RemoveMarker = &UiNatives.RemoveMarker };
        binding.Cef = CefNatives.Table();
        binding.OblivionInputHandler = new()
        {
            Target = (void*)29,
            RegisterKeydownEvent = &UiNatives.RegisterKeydownEvent,
            CanApplyInput = &UiNatives.CanApplyInput,
        };
        binding.TimeSyncSystem = new() { Target = System(101, "TimeSyncSystem"), Update = &SystemNatives.Update2 };
        binding.WeatherSyncSystem = new() { Target = System(102, "WeatherSyncSystem"), Update = &SystemNatives.Update2 };
        binding.WorldStateSyncSystem = new() { Target = System(103, "WorldStateSyncSystem"), Update = &SystemNatives.Update2 };
        binding.DifficultySyncSystem = new() { Target = System(104, "DifficultySyncSystem"), Update = &SystemNatives.Update2 };
        binding.DialogueSyncSystem = new() { Target = System(105, "DialogueSyncSystem"), Update = &SystemNatives.Update3 };
        binding.JournalSyncSystem = new() { Target = System(106, "JournalSyncSystem"), Update = &SystemNatives.Update3 };
        binding.SpokenTopicsSyncSystem = new() { Target = System(107, "SpokenTopicsSyncSystem"), Update = &SystemNatives.Update3 };
        binding.PlayerActivitySyncSystem = new() { Target = System(108, "PlayerActivitySyncSystem"), Update = &SystemNatives.Update3 };
        binding.QuiverSyncSystem = new() { Target = System(109, "QuiverSyncSystem"), Update = &SystemNatives.Update3 };
        binding.VitalsSyncSystem = new() { Target = System(110, "VitalsSyncSystem"), Update = &SystemNatives.Update3 };
        binding.VisibilityUpdateSystem = new() { Target = System(111, "VisibilityUpdateSystem"), Update = &SystemNatives.Update3 };
        binding.ParentCellSyncSystem = new() { Target = System(112, "ParentCellSyncSystem"), Update = &SystemNatives.UpdateParentCell };
        binding.PuppetMirrorSystem = new() { Target = System(113, "PuppetMirrorSystem"), Update = &SystemNatives.Update3 };
        binding.AppearanceSyncSystem = new() { Target = System(114, "AppearanceSyncSystem"), Update = &SystemNatives.Update3 };
        binding.ContainerItemsSyncSystem = new() { Target = System(115, "ContainerItemsSyncSystem"), Update = &SystemNatives.Update3 };
        binding.FloraSyncSystem = new() { Target = System(116, "FloraSyncSystem"), Update = &SystemNatives.Update3 };
        binding.TransformSyncSystem = new() { Target = System(117, "TransformSyncSystem"), Update = &SystemNatives.Update4 };
        binding.CharacterIdentitySyncSystem = new() { Target = System(118, "CharacterIdentitySyncSystem"), Update = &SystemNatives.Update4 };
        binding.EquipmentSyncSystem = new() { Target = System(119, "EquipmentSyncSystem"), Update = &SystemNatives.Update4 };
        binding.DroppedItemExtraDataSyncSystem = new() { Target = System(120, "DroppedItemExtraDataSyncSystem"), Update = &SystemNatives.Update4 };
        binding.AttributesSyncSystem = new() { Target = System(121, "AttributesSyncSystem"), Update = &SystemNatives.Update5 };
        binding.AiSyncSystem = new() { Target = System(122, "AiSyncSystem"), Update = &SystemNatives.Update5 };
        binding.AnimationSyncSystem = new() { Target = System(123, "AnimationSyncSystem"), Update = &SystemNatives.Update5 };
        binding.AlchemyFormMaterializationSystem = new() { Target = System(124, "AlchemyFormMaterializationSystem"), BeginScope = &SystemNatives.BeginScope, Update = &SystemNatives.Update3, EndScope = &SystemNatives.EndScope };
        binding.SpellFormMaterializationSystem = new() { Target = System(125, "SpellFormMaterializationSystem"), BeginScope = &SystemNatives.BeginScope, Update = &SystemNatives.Update3, EndScope = &SystemNatives.EndScope };
        binding.EnchantedItemFormMaterializationSystem = new() { Target = System(126, "EnchantedItemFormMaterializationSystem"), BeginScope = &SystemNatives.BeginScope, Update = &SystemNatives.Update3, EndScope = &SystemNatives.EndScope };
        binding.LocalPlayerCharacterAlchemyFormSyncSystem = new() { Target = System(127, "LocalPlayerCharacterAlchemyFormSyncSystem"), CountForms = &SystemNatives.CountForms, ListForms = &SystemNatives.ListAlchemyForms };
        binding.LocalPlayerCharacterSpellFormSyncSystem = new() { Target = System(128, "LocalPlayerCharacterSpellFormSyncSystem"), CountForms = &SystemNatives.CountForms, ListForms = &SystemNatives.ListSpellForms };
        binding.LocalPlayerCharacterEnchantedItemFormSyncSystem = new() { Target = System(129, "LocalPlayerCharacterEnchantedItemFormSyncSystem"), CountForms = &SystemNatives.CountForms, ListForms = &SystemNatives.ListEnchantedItemForms };
        binding.NpcSimulation = new() { Target = System(130, "NpcSimulationOwnershipSystem"), IsSimulated = &SystemNatives.IsSimulated, SetSimulated = &SystemNatives.SetSimulated, TakeDoorResult = &SystemNatives.TakeDoorResult };
        binding.Scaling = new() { Target = System(131, "SessionScalingSystem"), GetLocalPlayerLevel = &SystemNatives.GetLocalPlayerLevel, SetScalingActive = &SystemNatives.SetScalingActive };
        binding.Summon = new()
        {
            Target = System(132, "SummonRequestSystem"),
            TakeRequest = &SystemNatives.TakeRequest,
            TakeEnded = &SystemNatives.TakeEnded,
            Claim = &SystemNatives.Claim,
            Forget = &SystemNatives.Forget,
            ApplyPlayerSummonAggression = &SystemNatives.ApplyPlayerSummonAggression,
        };
        return binding;
    }

    private static nint System(nint target, string name)
    {
        SystemNatives.Names[target] = name;
        return target;
    }
}
