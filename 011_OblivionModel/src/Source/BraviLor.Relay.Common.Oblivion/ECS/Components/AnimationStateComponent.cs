using System.Numerics;
using System.Diagnostics.CodeAnalysis;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Attributes;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.Interning;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

#region DO NOT EDIT - Managed by BraviLor.Api.Multiplayer.Generators.NetworkingGenerator
#nullable enable

public partial struct AnimationStateComponent: IOwnershipBased, INetworkedComponent
{
          public void Serialize(NetDataWriter writer)
          {
              writer.Put(_inCombatStance);
              writer.Put(_currentAnimAction);
              int animActionSamplesCount = _animActionSamples.IsCreated ? _animActionSamples.Count : 0;
                  writer.Put(animActionSamplesCount);
                  if (animActionSamplesCount > 0)
                  {
                      foreach (var item0 in _animActionSamples)
                          item0.Serialize(writer);
                  }
              writer.Put(_comboHitIndex);
              writer.Put(_weaponDrawn);
              writer.Put(_compWeaponDrawn);
              writer.Put((ushort)_characterStateFlags);
              writer.Put(_wantsToRun);
              writer.Put(_useControllerRotationYaw);
              writer.Put(_useRotationSpeedCurve);
              int gameplayTagsCount = _gameplayTags.IsCreated ? _gameplayTags.Count : 0;
                  writer.Put(gameplayTagsCount);
                  if (gameplayTagsCount > 0)
                  {
                      foreach (var item1 in _gameplayTags)
                      {
                          var item = item1;
                          InternedStringCodec.Write(writer, ref item);
                      }
                  }
              int animTagsCount = _animTags.IsCreated ? _animTags.Count : 0;
                  writer.Put(animTagsCount);
                  if (animTagsCount > 0)
                  {
                      foreach (var item2 in _animTags)
                      {
                          var item = item2;
                          InternedStringCodec.Write(writer, ref item);
                      }
                  }
              int lastAnimTagsCount = _lastAnimTags.IsCreated ? _lastAnimTags.Count : 0;
                  writer.Put(lastAnimTagsCount);
                  if (lastAnimTagsCount > 0)
                  {
                      foreach (var item3 in _lastAnimTags)
                      {
                          var item = item3;
                          InternedStringCodec.Write(writer, ref item);
                      }
                  }
              writer.Put(_orientRotationToMovement);
              writer.Put(_useControllerDesiredRotation);
              InternedStringCodec.Write(writer, ref _currentGait);
              writer.Put(_isMoving);
              writer.Put(_canUseOrientationWarping);
              writer.Put(_isStartCompleted);
              writer.Put(_canFootLock);
              int attackingTagsCount = _attackingTags.IsCreated ? _attackingTags.Count : 0;
                  writer.Put(attackingTagsCount);
                  if (attackingTagsCount > 0)
                  {
                      foreach (var item4 in _attackingTags)
                      {
                          var item = item4;
                          InternedStringCodec.Write(writer, ref item);
                      }
                  }
              int blockingTagsCount = _blockingTags.IsCreated ? _blockingTags.Count : 0;
                  writer.Put(blockingTagsCount);
                  if (blockingTagsCount > 0)
                  {
                      foreach (var item5 in _blockingTags)
                      {
                          var item = item5;
                          InternedStringCodec.Write(writer, ref item);
                      }
                  }
              int equipUnequipTagsCount = _equipUnequipTags.IsCreated ? _equipUnequipTags.Count : 0;
                  writer.Put(equipUnequipTagsCount);
                  if (equipUnequipTagsCount > 0)
                  {
                      foreach (var item6 in _equipUnequipTags)
                      {
                          var item = item6;
                          InternedStringCodec.Write(writer, ref item);
                      }
                  }
              writer.Put(_attackingRequest);
              writer.Put(_castingRequest);
              int castingRequestSamplesCount = _castingRequestSamples.IsCreated ? _castingRequestSamples.Count : 0;
                  writer.Put(castingRequestSamplesCount);
                  if (castingRequestSamplesCount > 0)
                  {
                      foreach (var item7 in _castingRequestSamples)
                          item7.Serialize(writer);
                  }
              writer.Put(_recoilingRequest);
              writer.Put(_dodgingRequest);
              writer.Put(_animIsStaggered);
              writer.Put(_canExitBlock);
              writer.Put(_canExitAttack);
              writer.Put(_isUsingFullBody);
              writer.Put(_forceExitEquip);
              InternedStringCodec.Write(writer, ref _spellCastAnimLayerClassName);
              InternedStringCodec.Write(writer, ref _blockAnimLayerClassName);
              InternedStringCodec.Write(writer, ref _recoilAnimLayerClassName);
              InternedStringCodec.Write(writer, ref _staggerAnimLayerClassName);
              InternedStringCodec.Write(writer, ref _dodgeAnimLayerClassName);
              InternedStringCodec.Write(writer, ref _getUpAnimLayerClassName);
              InternedStringCodec.Write(writer, ref _inAirAnimLayerClassName);
              InternedStringCodec.Write(writer, ref _torchAnimLayerClassName);
              InternedStringCodec.Write(writer, ref _shieldHandPoseAnimLayerClassName);
              writer.Put(_hasMeleeWeapon);
              InternedStringCodec.Write(writer, ref _meleeSequenceName);
              writer.Put(_meleePlayRate);
              int meleeMontageSamplesCount = _meleeMontageSamples.IsCreated ? _meleeMontageSamples.Count : 0;
                  writer.Put(meleeMontageSamplesCount);
                  if (meleeMontageSamplesCount > 0)
                  {
                      foreach (var item8 in _meleeMontageSamples)
                          item8.Serialize(writer);
                  }
              InternedStringCodec.Write(writer, ref _montageName);
              writer.Put(_montagePosition);
              int montageSamplesCount = _montageSamples.IsCreated ? _montageSamples.Count : 0;
                  writer.Put(montageSamplesCount);
                  if (montageSamplesCount > 0)
                  {
                      foreach (var item9 in _montageSamples)
                          item9.Serialize(writer);
                  }
          }

    public void Deserialize(NetDataReader reader)
          {
              byte inCombatStanceTemp = 0; inCombatStanceTemp = reader.GetByte(); InCombatStance = inCombatStanceTemp != 0;
              byte currentAnimActionTemp = 0; currentAnimActionTemp = reader.GetByte(); CurrentAnimAction = currentAnimActionTemp;
              _threadLocal0.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Persistent, BraviLor.Native.Logging.NativeLogLevel.Info);
                   int animActionSamplesCount = ReadElementCount(reader);
                   _threadLocal0.Clear();
                   for (int i = 0; i < animActionSamplesCount; i++)
                   {
                       SequencedSample item = default;
                       item.Deserialize(reader);
                       _threadLocal0.Add(item);
                   }
                   SetAnimActionSamples(in _threadLocal0);
              int comboHitIndexTemp = 0; comboHitIndexTemp = reader.GetInt(); ComboHitIndex = comboHitIndexTemp;
              byte weaponDrawnTemp = 0; weaponDrawnTemp = reader.GetByte(); WeaponDrawn = weaponDrawnTemp != 0;
              byte compWeaponDrawnTemp = 0; compWeaponDrawnTemp = reader.GetByte(); CompWeaponDrawn = compWeaponDrawnTemp != 0;
              CharacterStateFlags characterStateFlagsTemp = CharacterStateFlags.None; characterStateFlagsTemp = (CharacterStateFlags)reader.GetUShort(); CharacterStateFlags = characterStateFlagsTemp;
              byte wantsToRunTemp = 0; wantsToRunTemp = reader.GetByte(); WantsToRun = wantsToRunTemp != 0;
              byte useControllerRotationYawTemp = 0; useControllerRotationYawTemp = reader.GetByte(); UseControllerRotationYaw = useControllerRotationYawTemp != 0;
              byte useRotationSpeedCurveTemp = 0; useRotationSpeedCurveTemp = reader.GetByte(); UseRotationSpeedCurve = useRotationSpeedCurveTemp != 0;
              _threadLocal1.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Persistent, BraviLor.Native.Logging.NativeLogLevel.Info);
                   int gameplayTagsCount = ReadElementCount(reader);
                   _threadLocal1.Clear();
                   for (int i = 0; i < gameplayTagsCount; i++)
                   {
                       NativeString256 item = default;
                       InternedStringCodec.Read(reader, ref item);
                       _threadLocal1.Add(item);
                   }
                   SetGameplayTags(in _threadLocal1);
              _threadLocal2.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Persistent, BraviLor.Native.Logging.NativeLogLevel.Info);
                   int animTagsCount = ReadElementCount(reader);
                   _threadLocal2.Clear();
                   for (int i = 0; i < animTagsCount; i++)
                   {
                       NativeString256 item = default;
                       InternedStringCodec.Read(reader, ref item);
                       _threadLocal2.Add(item);
                   }
                   SetAnimTags(in _threadLocal2);
              _threadLocal3.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Persistent, BraviLor.Native.Logging.NativeLogLevel.Info);
                   int lastAnimTagsCount = ReadElementCount(reader);
                   _threadLocal3.Clear();
                   for (int i = 0; i < lastAnimTagsCount; i++)
                   {
                       NativeString256 item = default;
                       InternedStringCodec.Read(reader, ref item);
                       _threadLocal3.Add(item);
                   }
                   SetLastAnimTags(in _threadLocal3);
              byte orientRotationToMovementTemp = 0; orientRotationToMovementTemp = reader.GetByte(); OrientRotationToMovement = orientRotationToMovementTemp != 0;
              byte useControllerDesiredRotationTemp = 0; useControllerDesiredRotationTemp = reader.GetByte(); UseControllerDesiredRotation = useControllerDesiredRotationTemp != 0;
              NativeString256 currentGaitTemp = default; InternedStringCodec.Read(reader, ref currentGaitTemp); CurrentGait = currentGaitTemp;
              byte isMovingTemp = 0; isMovingTemp = reader.GetByte(); IsMoving = isMovingTemp != 0;
              byte canUseOrientationWarpingTemp = 0; canUseOrientationWarpingTemp = reader.GetByte(); CanUseOrientationWarping = canUseOrientationWarpingTemp != 0;
              byte isStartCompletedTemp = 0; isStartCompletedTemp = reader.GetByte(); IsStartCompleted = isStartCompletedTemp != 0;
              byte canFootLockTemp = 0; canFootLockTemp = reader.GetByte(); CanFootLock = canFootLockTemp != 0;
              _threadLocal4.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Persistent, BraviLor.Native.Logging.NativeLogLevel.Info);
                   int attackingTagsCount = ReadElementCount(reader);
                   _threadLocal4.Clear();
                   for (int i = 0; i < attackingTagsCount; i++)
                   {
                       NativeString256 item = default;
                       InternedStringCodec.Read(reader, ref item);
                       _threadLocal4.Add(item);
                   }
                   SetAttackingTags(in _threadLocal4);
              _threadLocal5.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Persistent, BraviLor.Native.Logging.NativeLogLevel.Info);
                   int blockingTagsCount = ReadElementCount(reader);
                   _threadLocal5.Clear();
                   for (int i = 0; i < blockingTagsCount; i++)
                   {
                       NativeString256 item = default;
                       InternedStringCodec.Read(reader, ref item);
                       _threadLocal5.Add(item);
                   }
                   SetBlockingTags(in _threadLocal5);
              _threadLocal6.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Persistent, BraviLor.Native.Logging.NativeLogLevel.Info);
                   int equipUnequipTagsCount = ReadElementCount(reader);
                   _threadLocal6.Clear();
                   for (int i = 0; i < equipUnequipTagsCount; i++)
                   {
                       NativeString256 item = default;
                       InternedStringCodec.Read(reader, ref item);
                       _threadLocal6.Add(item);
                   }
                   SetEquipUnequipTags(in _threadLocal6);
              byte attackingRequestTemp = 0; attackingRequestTemp = reader.GetByte(); AttackingRequest = attackingRequestTemp != 0;
              byte castingRequestTemp = 0; castingRequestTemp = reader.GetByte(); CastingRequest = castingRequestTemp != 0;
              _threadLocal7.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Persistent, BraviLor.Native.Logging.NativeLogLevel.Info);
                   int castingRequestSamplesCount = ReadElementCount(reader);
                   _threadLocal7.Clear();
                   for (int i = 0; i < castingRequestSamplesCount; i++)
                   {
                       SequencedSample item = default;
                       item.Deserialize(reader);
                       _threadLocal7.Add(item);
                   }
                   SetCastingRequestSamples(in _threadLocal7);
              byte recoilingRequestTemp = 0; recoilingRequestTemp = reader.GetByte(); RecoilingRequest = recoilingRequestTemp != 0;
              byte dodgingRequestTemp = 0; dodgingRequestTemp = reader.GetByte(); DodgingRequest = dodgingRequestTemp != 0;
              byte animIsStaggeredTemp = 0; animIsStaggeredTemp = reader.GetByte(); AnimIsStaggered = animIsStaggeredTemp != 0;
              byte canExitBlockTemp = 0; canExitBlockTemp = reader.GetByte(); CanExitBlock = canExitBlockTemp != 0;
              byte canExitAttackTemp = 0; canExitAttackTemp = reader.GetByte(); CanExitAttack = canExitAttackTemp != 0;
              byte isUsingFullBodyTemp = 0; isUsingFullBodyTemp = reader.GetByte(); IsUsingFullBody = isUsingFullBodyTemp != 0;
              byte forceExitEquipTemp = 0; forceExitEquipTemp = reader.GetByte(); ForceExitEquip = forceExitEquipTemp != 0;
              NativeString256 spellCastAnimLayerClassNameTemp = default; InternedStringCodec.Read(reader, ref spellCastAnimLayerClassNameTemp); SpellCastAnimLayerClassName = spellCastAnimLayerClassNameTemp;
              NativeString256 blockAnimLayerClassNameTemp = default; InternedStringCodec.Read(reader, ref blockAnimLayerClassNameTemp); BlockAnimLayerClassName = blockAnimLayerClassNameTemp;
              NativeString256 recoilAnimLayerClassNameTemp = default; InternedStringCodec.Read(reader, ref recoilAnimLayerClassNameTemp); RecoilAnimLayerClassName = recoilAnimLayerClassNameTemp;
              NativeString256 staggerAnimLayerClassNameTemp = default; InternedStringCodec.Read(reader, ref staggerAnimLayerClassNameTemp); StaggerAnimLayerClassName = staggerAnimLayerClassNameTemp;
              NativeString256 dodgeAnimLayerClassNameTemp = default; InternedStringCodec.Read(reader, ref dodgeAnimLayerClassNameTemp); DodgeAnimLayerClassName = dodgeAnimLayerClassNameTemp;
              NativeString256 getUpAnimLayerClassNameTemp = default; InternedStringCodec.Read(reader, ref getUpAnimLayerClassNameTemp); GetUpAnimLayerClassName = getUpAnimLayerClassNameTemp;
              NativeString256 inAirAnimLayerClassNameTemp = default; InternedStringCodec.Read(reader, ref inAirAnimLayerClassNameTemp); InAirAnimLayerClassName = inAirAnimLayerClassNameTemp;
              NativeString256 torchAnimLayerClassNameTemp = default; InternedStringCodec.Read(reader, ref torchAnimLayerClassNameTemp); TorchAnimLayerClassName = torchAnimLayerClassNameTemp;
              NativeString256 shieldHandPoseAnimLayerClassNameTemp = default; InternedStringCodec.Read(reader, ref shieldHandPoseAnimLayerClassNameTemp); ShieldHandPoseAnimLayerClassName = shieldHandPoseAnimLayerClassNameTemp;
              byte hasMeleeWeaponTemp = 0; hasMeleeWeaponTemp = reader.GetByte(); HasMeleeWeapon = hasMeleeWeaponTemp != 0;
              NativeString256 meleeSequenceNameTemp = default; InternedStringCodec.Read(reader, ref meleeSequenceNameTemp); MeleeSequenceName = meleeSequenceNameTemp;
              float meleePlayRateTemp = 0f; meleePlayRateTemp = reader.GetFloat(); MeleePlayRate = meleePlayRateTemp;
              _threadLocal8.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Persistent, BraviLor.Native.Logging.NativeLogLevel.Info);
                   int meleeMontageSamplesCount = ReadElementCount(reader);
                   _threadLocal8.Clear();
                   for (int i = 0; i < meleeMontageSamplesCount; i++)
                   {
                       SequencedSample item = default;
                       item.Deserialize(reader);
                       _threadLocal8.Add(item);
                   }
                   SetMeleeMontageSamples(in _threadLocal8);
              NativeString256 montageNameTemp = default; InternedStringCodec.Read(reader, ref montageNameTemp); MontageName = montageNameTemp;
              float montagePositionTemp = 0f; montagePositionTemp = reader.GetFloat(); MontagePosition = montagePositionTemp;
              _threadLocal9.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Persistent, BraviLor.Native.Logging.NativeLogLevel.Info);
                   int montageSamplesCount = ReadElementCount(reader);
                   _threadLocal9.Clear();
                   for (int i = 0; i < montageSamplesCount; i++)
                   {
                       SequencedSample item = default;
                       item.Deserialize(reader);
                       _threadLocal9.Add(item);
                   }
                   SetMontageSamples(in _threadLocal9);
          }
}

#nullable restore
#endregion DO NOT EDIT - Managed by BraviLor.Api.Multiplayer.Generators.NetworkingGenerator
