using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Server.PluginHost;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Server.Entities;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMp.Quests.Serverside.Archetypes;
using RelayServer;

namespace OblivionMp.Quests.Serverside.Tests;

// The plugin host and its statics (started services, defined quests) exist once per process: the tests share one.
[CollectionDefinition("Server", DisableParallelization = true)]
public class ServerCollection : ICollectionFixture<Server>;

/// <summary>
/// The relay-server stand-in with its mods folder (the quests mod, the example content mod, OblivionMP.SDK.Serverside),
/// run on one server thread as the native server runs the plugin host. Players connect and ticks run through its typed
/// lines; the rest is read and written through the host's entities and the quests mod's services.
/// </summary>
public sealed class Server : IDisposable
{
    /// <summary>
    /// The server thread's queue. All host and entity work is posted here through Run.
    /// </summary>
    private readonly BlockingCollection<Action> _work = new();
    private readonly Thread _thread;
    private NativeServer _native = null!;
    private Commands _commands = null!;

    public Server()
    {
        // A background thread, so the test process can still exit if Dispose is never reached.
        _thread = new Thread(() => { foreach (var work in _work.GetConsumingEnumerable()) work(); }) { IsBackground = true };
        _thread.Start();
        Run(() =>
        {
            _native = new NativeServer();
            // The AOT init comes before InitializeManaged, and both run on the server thread like
            // every later host call.
            ModHost.InitializeAotManaged(_native.AotParams(Path.Combine(AppContext.BaseDirectory, "mods")));
            _native.Started(ModHost.InitializeManaged(_native.HostParams()));
            _commands = new Commands(_native, 50);
            // ModHost does not expose Services publicly, so it is read through reflection.
            // Renaming that property breaks every test here.
            Services = (IDependencyContainer)typeof(ModHost).GetProperty("Services", BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null)!;
            Entities = Services.Resolve<IEntities>();
        });
    }

    public IDependencyContainer Services { get; private set; } = null!;

    public IEntities Entities { get; private set; } = null!;

    public T Resolve<T>() => Services.Resolve<T>();

    public void Line(string line) => Run(() => _commands.Run(line));

    public void Tick(int count = 1) => Run(() => _commands.Tick(count));

    /// <summary>A player connects (typed line) and gets a main character; its id.</summary>
    public PlayerId Connect() => Run(() =>
    {
        // The ids are captured first, because the new player is the only key that was not present
        // before the connect line.
        var before = _native.Players.Keys.ToHashSet();
        _commands.Run("connect 0 0");
        var id = new PlayerId(_native.Players.Keys.First(k => !before.Contains(k)));
        // The main character is created here and tied to the player, and Character and MoveTo then
        // find it by PlayerId.
        Entities.Create<MainCharacter>().PlayerId = id;
        return id;
    });

    public Player Player(PlayerId id) => Run(() => Entities.TryLookup(id, out Player player) ? player : throw new KeyNotFoundException());

    public MainCharacter Character(PlayerId id) => Run(() =>
    {
        foreach (var character in Entities.Query<MainCharacter>())
            if (character.PlayerId == id)
                return character;
        throw new KeyNotFoundException();
    });

    public void MoveTo(PlayerId id, ParentCellKind kind, int x = 0, int y = 0) => Run(() =>
    {
        var cell = Character(id).As<ParentCell>();
        cell.Kind = kind;
        cell.X = x;
        cell.Y = y;
    });

    public void Give(PlayerId id, uint formId, int count) =>
        Run(() => Character(id).As<Equipment>().AddItems(new InventoryEntry(new FormId(formId), count, 0)));

    public void Speak(PlayerId id, uint topicId) =>
        Run(() => Player(id).As<SpokenTopics>().AddTopics(new SpokenTopicEntry { TopicId = topicId }));

    /// <summary>The journal entry of the quest on the player, if it has one.</summary>
    public QuestEntry? Entry(PlayerId id, uint questId) => Run<QuestEntry?>(() =>
    {
        var journal = Player(id).As<Journal>();
        for (var i = 0; i < journal.QuestsCount; i++)
            if (journal.GetQuests(i).QuestId == questId)
                return journal.GetQuests(i);
        return null;
    });

    /// <summary>The quest's instances that are still there.</summary>
    public List<QuestInstance> Instances(uint questId) => Run(() =>
    {
        var found = new List<QuestInstance>();
        foreach (var instance in Entities.Query<QuestInstance>())
            if (instance.QuestId == questId)
                found.Add(instance.Keep());
        return found;
    });

    public T Run<T>(Func<T> work)
    {
        T result = default!;
        Run(() => { result = work(); });
        return result;
    }

    public void Run(Action work)
    {
        // A nested Run on the server thread runs inline. Queuing it would wait forever on work
        // sitting behind the current item.
        if (Thread.CurrentThread == _thread)
        {
            work();
            return;
        }

        // An exception on the server thread is captured and rethrown on the caller with its
        // original stack, so the test fails where it called.
        ExceptionDispatchInfo? error = null;
        using var done = new ManualResetEventSlim();
        _work.Add(() =>
        {
            try { work(); }
            catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
            finally { done.Set(); }
        });
        // Blocks until the work has run, so its result and any error are ready when Run returns.
        done.Wait();
        error?.Throw();
    }

    public void Dispose()
    {
        Run(() => _native.Dispose());
        // The native server is disposed while the thread still drains work. CompleteAdding then
        // ends the thread's loop.
        _work.CompleteAdding();
    }
}
