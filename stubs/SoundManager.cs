// Stand-in for the SoundManager audio asset (not to be had here): there is no audio device, so a
// played clip is printed by name, and nothing is printed while sound is disabled.
using System;
using UnityEngine;

public static class SoundManager
{
    static bool soundOn = true;
    static readonly System.Random random = new System.Random();

    public static void PlaySFX(AudioClip clip, bool looping = false)
    {
        if (soundOn)
        {
            Console.WriteLine("sound " + clip.name + (looping ? " looping" : string.Empty));
        }
    }

    /// <summary>
    /// Plays at a random pitch from 0.9 to 1.1.
    /// </summary>
    public static void PlaySFXRandomized(AudioClip clip)
    {
        if (soundOn)
        {
            Console.WriteLine("sound " + clip.name + " pitch " + (0.9 + random.NextDouble() * 0.2).ToString("F2", System.Globalization.CultureInfo.InvariantCulture));
        }
    }

    public static void EnableSoundImmediate()
    {
        soundOn = true;
    }

    public static void DisableSoundImmediate()
    {
        soundOn = false;
    }
}
