// Stand-in for the game's runner of the client mod's managed snippets (a developer console): it lists them
// (SnippetCount, SnippetEntry), calls a sync one (SnippetCall), begins one (SnippetBegin) and steps, polls and cancels
// it (SnippetStep, SnippetPoll, SnippetCancel), with the argument structs of the mod's EntryPoint as its header has them.
using System.Runtime.InteropServices;
using System.Text;
using OblivionMpCSharpMod.SnippetRuntime;

namespace Game;

internal static unsafe class Snippets
{
    private struct EntryArgs
    {
        public int Index;
        public int Found;
        public int NameLen;
        public fixed byte Name[128];
        public int ParamCount;
        public fixed byte ParamTypes[16];
    }

    private struct BeginArgs
    {
        public int NameLen;
        public fixed byte Name[128];
        public int ArgCount;
        public nint ArgsPtr;
    }

    private struct CallArgs
    {
        public int NameLen;
        public fixed byte Name[128];
        public int ArgCount;
        public nint ArgsPtr;
        public int Ok;
        public int HasReturn;
        public SnippetValueNative Return;
        public int ReturnStrLen;
        public fixed byte ReturnStr[512];
        public int ErrorLen;
        public fixed byte Error[512];
    }

    private struct PollArgs
    {
        public int Done;
        public int Ok;
        public int HasReturn;
        public SnippetValueNative Return;
        public int ReturnStrLen;
        public fixed byte ReturnStr[512];
        public int ErrorLen;
        public fixed byte Error[512];
    }

    /// <summary>A `snippet ...` line: list, call, begin, step [n], poll, cancel.</summary>
    public static void Run(ModExports exports, string[] words)
    {
        switch (words[0])
        {
            case "list": List(exports); break;
            case "call": Call(exports, words[1], words[2..]); break;
            case "begin": Begin(exports, words[1], words[2..]); break;
            case "step":
                for (var i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0; i--)
                    GameSession.Ok("SnippetStep", exports.Call("SnippetStep"));
                break;
            case "poll": Poll(exports); break;
            case "cancel": GameSession.Ok("SnippetCancel", exports.Call("SnippetCancel")); break;
            default: throw new ArgumentException($"no snippet command '{words[0]}'");
        }
    }

    private static void List(ModExports exports)
    {
        int count = 0;
        if (!GameSession.Ok("SnippetCount", exports.Call("SnippetCount", ref count)))
            return;
        for (int index = 0; index < count; index++)
        {
            var entry = new EntryArgs { Index = index };
            if (!GameSession.Ok("SnippetEntry", exports.Call("SnippetEntry", ref entry)) || entry.Found == 0)
                return;
            var types = new string[entry.ParamCount];
            for (int i = 0; i < types.Length; i++)
                types[i] = ((SnippetType)entry.ParamTypes[i]).ToString();
            GameWorld.Log($"snippet {Encoding.UTF8.GetString(entry.Name, entry.NameLen)}({string.Join(", ", types)})");
        }
    }

    private static void Call(ModExports exports, string name, string[] args)
    {
        var call = new CallArgs();
        using var values = new Arguments(args);
        call.NameLen = Encoding.UTF8.GetBytes(name, new Span<byte>(call.Name, 128));
        (call.ArgCount, call.ArgsPtr) = (args.Length, values.Pointer);
        if (GameSession.Ok("SnippetCall", exports.Call("SnippetCall", ref call)))
            GameWorld.Log($"snippet {name}: {Result(call.Ok, call.HasReturn, call.Return, call.ReturnStr, call.ReturnStrLen, call.Error, call.ErrorLen)}");
    }

    private static void Begin(ModExports exports, string name, string[] args)
    {
        var begin = new BeginArgs();
        using var values = new Arguments(args);
        begin.NameLen = Encoding.UTF8.GetBytes(name, new Span<byte>(begin.Name, 128));
        (begin.ArgCount, begin.ArgsPtr) = (args.Length, values.Pointer);
        if (GameSession.Ok("SnippetBegin", exports.Call("SnippetBegin", ref begin)))
            GameWorld.Log($"snippet {name} begun");
    }

    private static void Poll(ModExports exports)
    {
        var poll = new PollArgs();
        if (GameSession.Ok("SnippetPoll", exports.Call("SnippetPoll", ref poll)))
            GameWorld.Log(poll.Done == 0 ? "the snippet is running" : $"the snippet ended: {Result(poll.Ok, poll.HasReturn, poll.Return, poll.ReturnStr, poll.ReturnStrLen, poll.Error, poll.ErrorLen)}");
    }

    private static string Result(int ok, int hasReturn, SnippetValueNative value, byte* text, int textLength, byte* error, int errorLength)
    {
        if (ok == 0)
            return $"failed: {Encoding.UTF8.GetString(error, errorLength)}";
        if (hasReturn == 0)
            return "ok";
        var type = (SnippetType)value.Type;
        return $"{type} " + type switch
        {
            SnippetType.Float => value.F32.ToString(),
            SnippetType.Double => value.F64.ToString(),
            SnippetType.Int => value.I32.ToString(),
            SnippetType.Long => value.I64.ToString(),
            SnippetType.Bool => (value.B != 0).ToString(),
            SnippetType.Ptr => $"0x{value.Ptr:X}",
            _ => Encoding.UTF8.GetString(text, textLength),
        };
    }

    /// <summary>Typed arguments (`int:2`, `wstring:hello`, ... by SnippetType name) as the native array the exports take.</summary>
    private sealed class Arguments : IDisposable
    {
        private readonly SnippetValueNative[] _values;
        private GCHandle _pin;

        public Arguments(string[] args)
        {
            _values = args.Select(Parse).ToArray();
            _pin = GCHandle.Alloc(_values, GCHandleType.Pinned);
        }

        public nint Pointer => _values.Length == 0 ? 0 : _pin.AddrOfPinnedObject();

        private static SnippetValueNative Parse(string arg)
        {
            var (typeName, text) = (arg[..Math.Max(arg.IndexOf(':'), 0)], arg[(arg.IndexOf(':') + 1)..]);
            var value = new SnippetValueNative { Type = (byte)Enum.Parse<SnippetType>(typeName, true) };
            switch ((SnippetType)value.Type)
            {
                case SnippetType.Float: value.F32 = float.Parse(text); break;
                case SnippetType.Double: value.F64 = double.Parse(text); break;
                case SnippetType.Int: value.I32 = int.Parse(text); break;
                case SnippetType.Long: value.I64 = long.Parse(text); break;
                case SnippetType.Bool: value.B = bool.Parse(text) ? (byte)1 : (byte)0; break;
                case SnippetType.Ptr: value.Ptr = Convert.ToUInt64(text, 16); break;
                default: (value.Str, value.StrLen) = (Marshal.StringToCoTaskMemUTF8(text), Encoding.UTF8.GetByteCount(text)); break;
            }
            return value;
        }

        public void Dispose()
        {
            foreach (var value in _values.Where(v => v.Type == (byte)SnippetType.WString))
                Marshal.FreeCoTaskMem(value.Str);
            _pin.Free();
        }
    }
}
