// Stand-in for BraviLor.Api.Idents.CellId: a cell's number inside its area.
namespace BraviLor.Api.Idents;

public readonly record struct CellId(uint Value);
