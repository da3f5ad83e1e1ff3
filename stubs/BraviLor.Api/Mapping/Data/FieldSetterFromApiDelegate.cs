// Stand-in for BraviLor.Api.Mapping.Data.FieldSetterFromApiDelegate: a generated field setter used on behalf of the API,
// which also stamps the entity's change time.
namespace BraviLor.Api.Mapping.Data;

public delegate void FieldSetterFromApiDelegate<TComponent, in TValue>(ref TComponent component, TValue value, int entityId);
