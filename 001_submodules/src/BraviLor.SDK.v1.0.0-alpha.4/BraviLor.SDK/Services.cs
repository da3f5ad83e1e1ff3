/*
 * Declares service contracts: switchable services with a change callback, a type-keyed registry
 * that enables, disables and queries them, and optional update and start hooks.
 */
using System.ComponentModel;

namespace BraviLor.SDK.Services;

[EditorBrowsable(EditorBrowsableState.Never)] public interface IService
{
    ServiceSwitch Switch { get; }
    void Switched(bool enabled);
}

public interface IServices
{
    void Enable<TService>() where TService : class, IService;
    void Disable<TService>() where TService : class, IService;
    bool IsEnabled<TService>() where TService : class, IService;
}

[EditorBrowsable(EditorBrowsableState.Never)] public interface IUpdatingService : IService
{
    void Update(in UpdateTime time);
}

/// <summary>
/// Does not extend IService, so the IServices methods accept it only when the class also implements
/// IService.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)] public interface IStartedService
{
    void Start();
}
