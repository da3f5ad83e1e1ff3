/*
 * Replaces the world entity's plugin list with the seed's load order each time the server raises
 * its world-created event. Start subscribes the handler and Dispose unsubscribes it. The handler
 * writes to the world taken from the entity store, not to its argument. Registration holds the
 * service in the registry when the module loads.
 */
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Native.Container;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Events;
using BraviLor.SDK.Services;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// Presents the seed's load order as the world's plugin list.
/// </summary>
[Service]
public sealed class SnapshotLoadOrder: IService, IStartedService, IDisposable
{
	#region Public

	public SnapshotLoadOrder(
		WorldSnapshot snapshot,
		IEntities entities,
		IServerEvents events,
		ILogger logger
	)
	{
		_snapshot = snapshot;
		_entities = entities;
		_events = events;
		_logger = logger;
		_switch = new ServiceSwitch();
	}

	public bool Enabled => _switch.On;

	ServiceSwitch IService.Switch => _switch;

	void IService.Switched(bool enabled)
	{
	}

	void IStartedService.Start()
	{
		// The _started flag makes a second Start a no-op, so the handler is never subscribed
		// twice.
		if (_started) {
			return;
		}

		_started = true;
		Start();
	}

	void IDisposable.Dispose()
	{
		// Removing a handler that was never added leaves the event unchanged, so Dispose before
		// Start does nothing.
		Stop();
	}

	#endregion


	#region Private

	private void Start()
	{
		_events.OnWorldCreated += OnWorldCreated;
	}

	private void Stop()
	{
		_events.OnWorldCreated -= OnWorldCreated;
	}

	private void OnWorldCreated(World created)
	{
		var world = _entities.World;
		// Removing from the end keeps the remaining indices valid. With three plugins, it removes
		// index 2, then 1, then 0.
		while (world.PluginsCount > 0) {
			world.RemoveAtPlugins(world.PluginsCount - 1);
		}

		// Names are added in the seed's order, so the world's list matches LoadOrder position by
		// position. An empty LoadOrder leaves the list empty.
		foreach (var file in _snapshot.LoadOrder) {
			NativeString256 name = new(file, false);
			world.AddPlugins(ref name);
		}

		_logger.LogInformation("The world's load order is {LoadOrder}", string.Join(", ", _snapshot.LoadOrder));
	}

	#endregion




	#region Fields and properties

	private readonly WorldSnapshot _snapshot;
	private readonly IEntities _entities;
	private readonly IServerEvents _events;
	private readonly ILogger _logger;
	private readonly ServiceSwitch _switch;
	private bool _started;

	#endregion




	[EditorBrowsable(EditorBrowsableState.Never)]
	internal static class Registration
	{
		#region Fields and properties

		private static bool _registered;

		#endregion




		#region Statics

		/// <summary>
		/// The module initializer calls Register when the assembly loads. The flag stops a repeated
		/// call from holding the service again.
		/// </summary>
		[ModuleInitializer]
		public static void Register()
		{
			if (_registered) {
				return;
			}

			_registered = true;
			ServiceRegistry.Hold<SnapshotLoadOrder>();
		}

		#endregion
	}
}
