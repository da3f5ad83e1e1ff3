/*
 * Screens scripted world interactions on the server and logs them. Each of seven script event
 * kinds has two handlers. The Validate-stage handler asks the injected ScriptPolicies for a
 * verdict on the event's RefId and cancels the event with that verdict when one is returned. The
 * handler with no stage argument writes a debug log line. The nested Registration class holds the
 * handler type in ServiceRegistry when the module initializes, and the ServiceSwitch built in the
 * constructor backs Enabled.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Events;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.Events;

[Service]
internal sealed class ScriptEventsHandler : IService
{
    private ScriptPolicies policies;
    private ILogger logger;

    private readonly ServiceSwitch _switch;
    public ScriptEventsHandler(ScriptPolicies policies,
        ILogger logger)
    {
        this.policies = policies;
        this.logger = logger;
        _switch = new ServiceSwitch();
    }

    [EventHandler(Stage.Validate)]
    public void OnScriptActivationValidate(in ScriptActivationEvent ev, EventContext ctx)
    {
        // The empty property pattern matches only a non-null verdict. A null from JudgeScriptEvent
        // leaves the event alone, and any other value is passed to Cancel. The other Validate
        // handlers repeat this shape.
        if (policies.JudgeScriptEvent(ev.RefId) is { } result)
            ctx.Cancel(result);
    }

    [EventHandler(Stage.Validate)]
    public void OnScriptTriggerEnteredValidate(in ScriptTriggerEnteredEvent ev, EventContext ctx)
    {
        if (policies.JudgeScriptEvent(ev.RefId) is { } result)
            ctx.Cancel(result);
    }

    [EventHandler(Stage.Validate)]
    public void OnScriptTriggerLeftValidate(in ScriptTriggerLeftEvent ev, EventContext ctx)
    {
        if (policies.JudgeScriptEvent(ev.RefId) is { } result)
            ctx.Cancel(result);
    }

    [EventHandler(Stage.Validate)]
    public void OnScriptHitValidate(in ScriptHitEvent ev, EventContext ctx)
    {
        if (policies.JudgeScriptEvent(ev.RefId) is { } result)
            ctx.Cancel(result);
    }

    [EventHandler(Stage.Validate)]
    public void OnScriptHitWithValidate(in ScriptHitWithEvent ev, EventContext ctx)
    {
        if (policies.JudgeScriptEvent(ev.RefId) is { } result)
            ctx.Cancel(result);
    }

    [EventHandler(Stage.Validate)]
    public void OnScriptButtonChosenValidate(in ScriptButtonChosenEvent ev, EventContext ctx)
    {
        if (policies.JudgeScriptEvent(ev.RefId) is { } result)
            ctx.Cancel(result);
    }

    [EventHandler(Stage.Validate)]
    public void OnScriptDialogueResultValidate(in ScriptDialogueResultEvent ev, EventContext ctx)
    {
        // Unlike the other Validate handlers, which all call JudgeScriptEvent, this one judges the
        // RefId with JudgeDialogueResult.
        if (policies.JudgeDialogueResult(ev.RefId) is { } result)
            ctx.Cancel(result);
    }

    [EventHandler]
    public void OnScriptActivation(in ScriptActivationEvent ev, EventContext ctx)
    {
        // The :X format writes RefId in hexadecimal, so a RefId of 255 is logged as FF. Origin
        // comes from the event context rather than from the event itself.
        logger.LogDebug("{RefId:X} activated by {Origin}, script {Script}", ev.RefId, ctx.Origin, ev.Script);
    }

    [EventHandler]
    public void OnScriptTriggerEntered(in ScriptTriggerEnteredEvent ev, EventContext ctx)
    {
        logger.LogDebug("{RefId:X} trigger entered by {Origin}, script {Script}", ev.RefId, ctx.Origin, ev.Script);
    }

    [EventHandler]
    public void OnScriptTriggerLeft(in ScriptTriggerLeftEvent ev, EventContext ctx)
    {
        logger.LogDebug("{RefId:X} trigger left by {Origin}, script {Script}", ev.RefId, ctx.Origin, ev.Script);
    }

    [EventHandler]
    public void OnScriptHit(in ScriptHitEvent ev, EventContext ctx)
    {
        logger.LogDebug("{RefId:X} hit by {Origin}, script {Script}", ev.RefId, ctx.Origin, ev.Script);
    }

    [EventHandler]
    public void OnScriptHitWith(in ScriptHitWithEvent ev, EventContext ctx)
    {
        logger.LogDebug("{RefId:X} hit with {Weapon} by {Origin}, script {Script}", ev.RefId, ev.Weapon, ctx.Origin, ev.Script);
    }

    [EventHandler]
    public void OnScriptButtonChosen(in ScriptButtonChosenEvent ev, EventContext ctx)
    {
        logger.LogDebug("{RefId:X} button {Button} chosen by {Origin}, script {Script}", ev.RefId, ev.Button, ctx.Origin, ev.Script);
    }

    [EventHandler]
    public void OnScriptDialogueResult(in ScriptDialogueResultEvent ev, EventContext ctx)
    {
        // No script is logged here, only the TopicInfo whose result ran.
        logger.LogDebug("{RefId:X} ran the result of {TopicInfo} for {Origin}", ev.RefId, ev.TopicInfo, ctx.Origin);
    }

    #region Service wiring
    public bool Enabled => _switch.On;
    ServiceSwitch IService.Switch { get => _switch; }
    /// <summary>
    /// This method is empty, so switching the service on or off changes only what Enabled reports;
    /// none of the handlers above read it.
    /// </summary>
    void IService.Switched(bool enabled) { }
    #endregion

    #region Module Registration
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        private static bool _registered;

        [ModuleInitializer]
        public static void Register()
        {
            // The runtime calls this method when the module initializes. The flag also turns any
            // repeat call, such as a manual one, into a no-op, so ServiceRegistry.Hold runs once.
            if (_registered)
                return;
            _registered = true;

            ServiceRegistry.Hold<ScriptEventsHandler>();
        }
    }
    #endregion
}
