using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Background music; SoundManager plays entry 0 for AJ1 and entry 1 for AJ2.
/// </summary>
[Serializable]
public struct MusicStruct
{
    public List<AudioClip> backgroundMuic;
}
