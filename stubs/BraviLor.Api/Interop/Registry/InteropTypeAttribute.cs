// Stand-in for BraviLor.Api.Interop.Registry's interop types: a struct the game and the mod exchange by class id. The
// id of each type is given out when the type is registered (InteropTypes.Register) and written to its static Id field.
using System.Reflection;

namespace BraviLor.Api.Interop.Registry;

[AttributeUsage(AttributeTargets.Struct)]
public sealed class InteropTypeAttribute : Attribute;

public interface IInteropType
{
    /// <summary>The type's class id; -1 for a type that is no interop type.</summary>
    int GetClassId() => -1;
}

public static class InteropTypes
{
    private static readonly List<Type> Types = [];

    /// <summary>Registers an interop type once and gives it the next class id (from 1).</summary>
    public static int Register(Type type)
    {
        lock (Types)
        {
            var index = Types.IndexOf(type);
            if (index < 0)
            {
                Types.Add(type);
                index = Types.Count - 1;
            }
            type.GetField("Id", BindingFlags.Public | BindingFlags.Static)?.SetValue(null, index + 1);
            return index + 1;
        }
    }

    public static Type? TypeOf(int classId)
    {
        lock (Types)
            return classId >= 1 && classId <= Types.Count ? Types[classId - 1] : null;
    }

    public static IReadOnlyList<Type> All
    {
        get
        {
            lock (Types)
                return Types.ToList();
        }
    }
}
