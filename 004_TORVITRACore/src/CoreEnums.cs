/*
 * General enums for job follow-up, assertions, collection access, direction and implicit-use
 * markers.
 */
namespace TORVITRA.Core;

using System;

public enum AfterJobDone
{
  None = 0,
  Close = 1,
  Quit = 2
}

public enum AssertionConditionType
{
  IS_TRUE = 0,
  IS_FALSE = 1,
  IS_NULL = 2,
  IS_NOT_NULL = 3
}

[Flags]
public enum CollectionAccessType
{
  None = 0,
  Read = 1,
  ModifyExistingContent = 2,
  /// <summary>
  /// UpdatedContent is 6, the ModifyExistingContent bit 2 plus bit 4, so it also tests true for
  /// ModifyExistingContent.
  /// </summary>
  UpdatedContent = 6
}

public enum DirectionModes
{
  Unknown = 0,
  UpOrDown = 1,
  Up = 2,
  Down = 3,
  Clockwise = 4,
  Counterclockwise = 5
}

[Flags]
public enum ImplicitUseKindFlags
{
  /// <summary>
  /// Default is 7, which is Access | Assign | InstantiatedWithFixedConstructorSignature.
  /// </summary>
  Default = 7,
  Access = 1,
  Assign = 2,
  InstantiatedWithFixedConstructorSignature = 4,
  InstantiatedNoFixedConstructorSignature = 8
}

[Flags]
public enum ImplicitUseTargetFlags
{
  Default = 1,
  Itself = 1,
  Members = 2,
  WithMembers = 3
}
