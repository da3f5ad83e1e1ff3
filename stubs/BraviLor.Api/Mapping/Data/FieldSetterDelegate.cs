// Stand-in for BraviLor.Api.Mapping.Data.FieldSetterDelegate: a generated field setter.
namespace BraviLor.Api.Mapping.Data;

public delegate void FieldSetterDelegate<TComponent, in TValue>(ref TComponent component, TValue value);
