/*
 * Fades queued sounds to silence at one volume unit per second, then stops each, restores its
 * volume to 1 and removes it from the list. The index steps back after a removal so the next sound
 * is not skipped.
 */
using System.Collections.Generic;
using UnityEngine;

public class MusicController : GameBehaviour {
    static List<SoundInstance> musics = new List<SoundInstance>();

    public static void FadeOut(SoundInstance music) {
        musics.Add(music);
    }

    protected override void Update() {
        base.Update();

        for (int i = 0; i < musics.Count; i++) {
            SoundInstance music = musics[i];

            float volume = music.GetVolume();

            volume = Mathf.Max(0, volume - Time.deltaTime);

            if  (volume == 0) {
                music.Stop(false);

                music.SetVolume(1f);

                musics.RemoveAt(i);
                i--;
            } else {
                music.SetVolume(volume);
            }
        }
    }
}
