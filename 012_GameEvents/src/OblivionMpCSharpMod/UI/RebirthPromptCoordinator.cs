using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Events;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Relay.Client.State;
using BraviLor.Sdk.Common.Input;
using OblivionMpCSharpMod.GameEvents;
using OblivionMpCSharpMod.Input;
using OblivionMpCSharpMod.Resources;
using OblivionMpCSharpMod.State;

namespace OblivionMpCSharpMod.UI;

/// <summary>
/// When the local player's character dies in an area, prompts the player (an info message) to press the rebirth key;
/// the key asks the game to bring the character back (a <see cref="CharacterRebirthEvent"/> for the game). The prompt
/// ends with the key, when the game reports the character reborn, or when the player leaves the area.
/// </summary>
internal sealed class RebirthPromptCoordinator(
    ClientState clientState,
    IMappedEventManager events,
    OblivionInputHandler input,
    OblivionMpEntityActorState actors,
    InfoMessageWidget widget) : IHostedService, IDisposable
{
    private const Key RebirthKey = Key.R;

    private KeyBind? _bind;
    private nint _deadPawn;

    public void OnScopeStart()
    {
        events.RegisterEcsEventHandler<CharacterDiedEvent, RebirthPromptCoordinator>(static (@event, self) => self.OnCharacterDied(@event.Actor), this);
        events.RegisterEcsEventHandler<CharacterRebirthEvent, RebirthPromptCoordinator>(static (@event, self) => self.OnCharacterReborn(@event.Actor), this);
        clientState.OnLeftArea += OnLeftArea;
    }

    public void Dispose()
    {
        clientState.OnLeftArea -= OnLeftArea;
        _bind?.Dispose();
        _bind = null;
    }

    private void OnCharacterDied(nint actor)
    {
        if (_bind != null || actor == 0 || clientState.CurrentAreaId == null || actor != actors.GetLocalPlayerPawn())
            return;

        _deadPawn = actor;
        _bind = input.RegisterKeydownEvent(RebirthKey, ModifierKeys.None, KeySource.Keyboard, OnRebirthPressed);
        widget.Show(BuiltinTexts.RebirthPrompt(RebirthKey.ToString()));
    }

    private void OnRebirthPressed(KeyBind bind)
    {
        nint pawn = _deadPawn;
        EndPrompt();
        events.InvokeInGameIfApplicable(new CharacterRebirthEvent(pawn), default(EmptyContext));
    }

    private void OnCharacterReborn(nint actor)
    {
        if (actor == _deadPawn)
            EndPrompt();
    }

    private void OnLeftArea(AreaId area) => EndPrompt();

    private void EndPrompt()
    {
        if (_bind == null)
            return;
        _bind.Dispose();
        _bind = null;
        _deadPawn = 0;
        widget.Hide();
    }
}
