namespace OblivionMpCSharpMod.ECS.Values;

/// <summary>A form id is dynamic when its top byte is 0xFF.</summary>
internal static class DynamicFormId
{
    private const uint RuntimeModIndex = 0xFF000000u;

    public static bool IsDynamic(uint formId) => (formId & RuntimeModIndex) == RuntimeModIndex;
}
