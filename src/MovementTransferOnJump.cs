using System;
using UnityEngine.Internal;

[Serializable]
public enum MovementTransferOnJump
{
    /// <summary>
    /// Values are stored as integers, so keep the numbers fixed when reordering.
    /// </summary>
    None = 0,      // controller is kinematic
    InitTransfer = 1,    // inherits movement only from start of jump (e.g. klonoa)
    PermaTransfer = 2,   // inherits platforms movement all the time just like the main character (e.g. mario)
    PermaLocked = 3      // locks player to platforms until he actively jumps off (e.g. "Dragon's Lair")
}
