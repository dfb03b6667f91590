/*
 * Drives SoundManager from Lua: music playback, pause, mute, fade-in and the saved music switch,
 * one-shot effects with end callbacks, click sounds and full-screen movies. Game writes WAV clips
 * under Resources/Sounds, one second long except hit at half a second. Entry's note(key) makes
 * callbacks that count into got. The manager's sources are found by their GameObject names, and
 * the last test puts clips in the update cache to cover clips that are still loading.
 */
using System.IO;
using UnityEngine;
using veltelix;
using Xunit;

public class SoundTest
{
    // The Lua entry: note(key) gives a callback that counts its calls in got[key].
    const string Entry = @"
        sm = veltelix.SoundManager.GetInstance()
        got = {}
        function note(key) return function() got[key] = (got[key] or 0) + 1 end end
    ";

    static GameHost Game()
    {
        GameHost game = new GameHost(Entry);
        foreach (string name in new[] { "bg1", "bg2", "click", "other" })
            game.Write("Resources/Sounds/" + name + ".wav", GameHost.Wav(1f));
        game.Write("Resources/Sounds/hit.wav", GameHost.Wav(0.5f));
        return game;
    }

    /// <summary>
    /// GetComponent is called on the result of Find, so the named object must already exist or this
    /// throws.
    /// </summary>
    static AudioSource Source(string name)
    {
        return GameObject.Find(name).GetComponent<AudioSource>();
    }

    [Fact]
    public void MusicEffectsAndMovieWorkFromLua()
    {
        using (GameHost game = Game())
        {
            // Plays bg1 looping and records it in currentMusic.
            game.Lua("sm:PlayMusic('bg1', false, nil, '', 2)");
            AudioSource music = Source("_soundManager");
            AudioClip bg1 = music.clip;
            Assert.Equal(new object[] { "bg1", true }, game.Lua("return sm.currentMusic, sm.musicEable"));
            Assert.True(music.isPlaying && music.loop);
            game.Lua("sm:PauseMusic()");
            Assert.False(music.isPlaying);
            // An empty name resumes the paused music.
            game.Lua("sm:PlayMusic('', false, nil, '', 2)");
            Assert.True(music.isPlaying);
            // Playing the current name again keeps the same clip object; SetMusicMute(true, 0.5)
            // mutes and sets volume 0.5.
            game.Lua("sm:PlayMusic('bg1', false, nil, '', 2) sm:SetMusicMute(true, 0.5)");
            Assert.Same(bg1, music.clip);
            Assert.True(music.mute);
            Assert.Equal(0.5f, music.volume);

            // Setting musicEable stops or resumes the music and stores '0' or '1' under TEAM_MUSIC
            // in PlayerPrefs.
            game.Lua("sm.musicEable = false");
            Assert.False(music.isPlaying);
            Assert.Equal("0", PlayerPrefs.GetString(GameDefine.TEAM_MUSIC, null));
            game.Lua("sm.musicEable = true");
            Assert.True(music.isPlaying);
            Assert.Equal("1", PlayerPrefs.GetString(GameDefine.TEAM_MUSIC, null));
            game.Lua("sm:StopMusic(note('stopped'))");
            Assert.False(music.isPlaying);
            Assert.Equal(1.0, game.Get("got.stopped"));
            // The mute set earlier must still hold for the new clip.
            game.Lua("sm:PlayMusic('bg2', true, nil, '', 2)");
            Assert.Equal("bg2", game.Get("sm.currentMusic"));
            Assert.True(music.isPlaying && music.mute);

            // Creates an _effect_audio_hit source. When the half-second clip ends, the callback
            // fires and hasEffect turns false.
            game.Lua("sm:PlayEffectNew('hit', nil, 1, note('hit'), '', 2)");
            Assert.Equal(true, game.Get("sm:hasEffect('hit')"));
            Assert.True(Source("_effect_audio_hit").isPlaying);
            Assert.True(game.RunUntil(() => game.Get("got.hit") != null));
            Assert.Equal(false, game.Get("sm:hasEffect('hit')"));

            // playMovie must log a PlayFullScreenMovie line with '.mp4' added to the name.
            Assert.Contains("PlayFullScreenMovie intro.mp4 Hidden AspectFit", GameHost.Capture(() => game.Lua("sm:playMovie('intro')")));

            // Clear removes the effect, the current music and the music source itself, which
            // compares equal to null once destroyed after a frame.
            game.Lua("sm:PlayEffect0('hit', nil, 1, nil) sm:Clear()");
            game.Frames(1);
            Assert.Equal(new object[] { false, null }, game.Lua("return sm:hasEffect('hit'), sm.currentMusic"));
            Assert.True(music == null && GameObject.Find("_effect_audio_hit") == null);
        }
    }

    [Fact]
    public void MusicFadesInFromThreeSecondsAndStopMusicCallsBackWhenDisabled()
    {
        using (GameHost game = Game())
        {
            game.Lua("sm:PlayMusic('bg1', false, nil, '', 2)");
            AudioSource music = Source("_soundManager");
            // Volume must be 0 after 175 frames, partly up after 190 and at 1 after 210.
            Assert.Equal(0f, music.volume);
            game.Frames(175);
            Assert.Equal(0f, music.volume);
            game.Frames(15);
            Assert.InRange(music.volume, 0.1f, 0.9f);
            game.Frames(20);
            Assert.Equal(1f, music.volume);

            // With music disabled, StopMusic still calls back and leaves currentMusic as bg1.
            game.Lua("sm.musicEable = false sm:StopMusic(note('stopped'))");
            Assert.Equal(new object[] { 1.0, "bg1" }, game.Lua("return got.stopped, sm.currentMusic"));
        }
    }

    [Fact]
    public void AnEffectEndsAfterItsClipLengthAndOnlyTheLastQuickClickPlaysFromTheCache()
    {
        using (GameHost game = Game())
        {
            // Two plays of the same effect: only the first callback fires, after 0.5 to 0.55 s of
            // game time, and the second is never called.
            game.Lua("sm:PlayEffect0('hit', nil, 1, note('hit')) sm:PlayEffect0('hit', nil, 1, note('again'))");
            float start = Time.time;
            Assert.True(game.RunUntil(() => game.Get("got.hit") != null));
            Assert.InRange(Time.time - start, 0.5f, 0.55f);
            Assert.Equal(new object[] { false, null }, game.Lua("return sm:hasEffect('hit'), got.again"));
            // StopEffect ends an effect at once.
            game.Lua("sm:PlayEffectNew('hit', nil, 1, nil, '', 2) sm:StopEffect('hit')");
            Assert.Equal(false, game.Get("sm:hasEffect('hit')"));

            // Two quick clicks: after one frame no clip is set, and after two the source holds the
            // last one, 'click'.
            game.Lua("sm:playClickEffect('other') sm:playClickEffect('click')");
            AudioSource click = Source("_click_sound");
            game.Frames(1);
            Assert.Null(click.clip);
            game.Frames(1);
            AudioClip first = click.clip;
            Assert.Equal("click", first.name);
            game.Lua("sm:playClickEffect('other')");
            game.Frames(2);
            game.Lua("sm:playClickEffect('click')");
            game.Frames(2);
            // The same clip object after replaying shows that the clip came from the cache.
            Assert.Same(first, click.clip);
            Assert.True(click.isPlaying);
            // Clear also empties the click source's clip.
            game.Lua("sm:Clear()");
            game.Frames(1);
            Assert.True(click.clip == null);
        }
    }

    [Fact]
    public void ClipsStillLoadingFromTheUpdateKeepOneEffectAndCacheEachClickUnderItsName()
    {
        using (GameHost game = Game())
        {
            foreach (string name in new[] { "hit", "other" })
            {
                // Writes a two-second clip for hit and other into the local cache and lists each
                // in updateAsset, so these names are taken from the update.
                File.WriteAllBytes(Directory.CreateDirectory(AssetConst.localCacheURI + "Sounds").FullName + "/" + name, GameHost.Wav(2f));
                VersionManager.GetInstance().updateAsset.Add("Sounds/" + name);
            }
            // Two plays of an updating clip give a single hit callback, and the effect object is
            // gone a frame later.
            game.Lua("sm:PlayEffect0('hit', nil, 1, note('hit')) sm:PlayEffect0('hit', nil, 1, note('hit'))");
            Assert.True(game.RunUntil(() => game.Get("got.hit") != null));
            game.Frames(1);
            Assert.True(GameObject.Find("_effect_audio_hit") == null);

            // The second click comes in the step where the first one's clip starts loading.
            game.Lua("sm:playClickEffect('other') veltelix.Timer.invoke(function() sm:playClickEffect('click') end, 0.01, 1)");
            AudioSource click = Source("_click_sound");
            // Waits until the first click's clip, 'other', is in place. Replaying each name
            // afterwards must show that name, so each click was cached under its own name.
            Assert.True(game.RunUntil(() => click.clip != null && click.clip.name == "other"));
            foreach (string name in new[] { "click", "other" })
            {
                game.Lua("sm:playClickEffect('" + name + "')");
                game.Frames(2);
                Assert.Equal(name, click.clip.name);
            }
        }
    }
}
