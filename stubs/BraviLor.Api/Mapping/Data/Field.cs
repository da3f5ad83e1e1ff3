// Stand-in for BraviLor.Api.Mapping.Data.Field<TComponent, TValue>: one numbered field of a generated component,
// with its getter, setters and api-write flag.
namespace BraviLor.Api.Mapping.Data;

public sealed class Field<TComponent, TValue> where TComponent : struct
{
    public delegate void Setter(ref TComponent component, TValue value);

    public delegate void ApiSetter(ref TComponent component, TValue value, int entityId);

    private readonly Func<TComponent, TValue> _get;
    private readonly Setter _set;
    private readonly ApiSetter _setFromApi;
    private readonly Func<TComponent, bool> _wasSetFromApi;

    public Field(int id, Func<TComponent, TValue> get, Setter set, ApiSetter setFromApi, Func<TComponent, bool> wasSetFromApi)
    {
        Id = id;
        _get = get;
        _set = set;
        _setFromApi = setFromApi;
        _wasSetFromApi = wasSetFromApi;
    }

    // The shapes other generator versions write: the same accessors under other argument names, or as the
    // stand-alone delegate types
    public Field(uint id, Func<TComponent, TValue> get, Setter set, ApiSetter setFromApi, Func<TComponent, bool> containsApiChanges)
        : this((int)id, get, set, setFromApi, containsApiChanges) { }

    public Field(byte bit, Func<TComponent, TValue> getter, Setter setter, ApiSetter setterFromApi, Func<TComponent, bool> isDirty)
        : this((int)bit, getter, setter, setterFromApi, isDirty) { }

    public Field(ushort index, Func<TComponent, TValue> getter, Setter setter, ApiSetter fromApiSetter, Func<TComponent, bool> changedFromApi)
        : this((int)index, getter, setter, fromApiSetter, changedFromApi) { }

    public Field(long id, Func<TComponent, TValue> get, FieldSetterDelegate<TComponent, TValue> set,
        FieldSetterFromApiDelegate<TComponent, TValue> setFromApi, Func<TComponent, bool> wasSetFromApi)
        : this((int)id, get, new Setter(set), new ApiSetter(setFromApi), wasSetFromApi) { }

    // A generator version whose API setter only marks the field, without stamping the entity's change time
    public Field(int id, Func<TComponent, TValue> get, Setter set, Setter setFromApi, Func<TComponent, bool> wasSetFromApi)
        : this(id, get, set, (ref TComponent component, TValue value, int _) => setFromApi(ref component, value), wasSetFromApi) { }

    // A generator version whose setters take the value by reference
    public delegate void InSetter(ref TComponent component, in TValue value);

    public Field(int id, Func<TComponent, TValue> get, InSetter set, InSetter setApi, Func<TComponent, bool> has)
        : this(id, get, (ref TComponent component, TValue value) => set(ref component, in value),
            (ref TComponent component, TValue value, int _) => setApi(ref component, in value), has) { }

    public int Id { get; }

    public TValue Get(in TComponent component) => _get(component);

    public void Set(ref TComponent component, TValue value) => _set(ref component, value);

    public void SetFromApi(ref TComponent component, TValue value, int entityId) => _setFromApi(ref component, value, entityId);

    public bool WasSetFromApi(in TComponent component) => _wasSetFromApi(component);

    public static explicit operator int(Field<TComponent, TValue> field) => field.Id;
}
