/*
 * A record struct with value equality, so it serves as the dictionary key for grouping binds.
 */
using BraviLor.Sdk.Common.Input;

namespace OblivionMpCSharpMod.Input;

internal readonly record struct KeyCombination(Key Key, ModifierKeys Modifiers, KeySource Source);
