/*
 * Byte-sized type tags for snippet values, from float through pointer.
 */
namespace OblivionMpCSharpMod.SnippetRuntime;

internal enum SnippetType : byte
{
    Float = 0,
    Double = 1,
    Int = 2,
    Long = 3,
    Bool = 4,
    WString = 5,
    Ptr = 6,
}
