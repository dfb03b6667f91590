using System;
using System.IO;
using System.Text;
using LuaInterface;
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

    /// <summary>A silent 8-bit mono WAV file of the given length.</summary>
    public static byte[] Wav(float seconds)
    {
        int rate = 8000, size = (int)(seconds * rate);
        byte[] wav = new byte[44 + size];
        Encoding.ASCII.GetBytes("RIFF").CopyTo(wav, 0);
        BitConverter.GetBytes(36 + size).CopyTo(wav, 4);
        Encoding.ASCII.GetBytes("WAVEfmt ").CopyTo(wav, 8);
        BitConverter.GetBytes(16).CopyTo(wav, 16);
        BitConverter.GetBytes((short)1).CopyTo(wav, 20);
        BitConverter.GetBytes((short)1).CopyTo(wav, 22);
        BitConverter.GetBytes(rate).CopyTo(wav, 24);
        BitConverter.GetBytes(rate).CopyTo(wav, 28);
        BitConverter.GetBytes((short)1).CopyTo(wav, 32);
        BitConverter.GetBytes((short)8).CopyTo(wav, 34);
        Encoding.ASCII.GetBytes("data").CopyTo(wav, 36);
        BitConverter.GetBytes(size).CopyTo(wav, 40);
        return wav;
    }

    static GameHost Game()
    {
        GameHost game = new GameHost(Entry);
        foreach (string name in new[] { "bg1", "bg2", "click", "other" })
            game.Write("Resources/Sounds/" + name + ".wav", Wav(1f));
        game.Write("Resources/Sounds/hit.wav", Wav(0.5f));
        return game;
    }

    static AudioSource Source(string name)
    {
        return GameObject.Find(name).GetComponent<AudioSource>();
    }

    static object Got(GameHost game, string key)
    {
        return game.Lua("return got." + key)[0];
    }

    [Fact]
    public void MusicEffectsClicksAndMovieWorkFromLua()
    {
        TextWriter console = Console.Out;
        StringWriter log = new StringWriter();
        Console.SetOut(log);
        try
        {
            using (GameHost game = Game())
            {
                game.Lua("sm:PlayMusic('bg1', false, nil, '', 2)");
                AudioSource music = Source("_soundManager");
                AudioClip bg1 = music.clip;
                Assert.Equal(new object[] { "bg1", true }, game.Lua("return sm.currentMusic, sm.musicEable"));
                Assert.True(music.isPlaying && music.loop);
                game.Lua("sm:PauseMusic()");
                Assert.False(music.isPlaying);
                game.Lua("sm:PlayMusic('', false, nil, '', 2)");
                Assert.True(music.isPlaying);
                game.Lua("sm:PlayMusic('bg1', false, nil, '', 2) sm:SetMusicMute(true, 0.5)");
                Assert.Same(bg1, music.clip);
                Assert.True(music.mute);
                Assert.Equal(0.5f, music.volume);

                game.Lua("sm.musicEable = false");
                Assert.False(music.isPlaying);
                Assert.Equal("0", PlayerPrefs.GetString(GameDefine.TEAM_MUSIC, null));
                game.Lua("sm.musicEable = true");
                Assert.True(music.isPlaying);
                Assert.Equal("1", PlayerPrefs.GetString(GameDefine.TEAM_MUSIC, null));
                game.Lua("sm:StopMusic(note('stopped'))");
                Assert.False(music.isPlaying);
                Assert.Equal(1.0, Got(game, "stopped"));
                game.Lua("sm:PlayMusic('bg2', true, nil, '', 2)");
                Assert.Equal("bg2", game.Lua("return sm.currentMusic")[0]);
                Assert.True(music.isPlaying && music.mute);

                game.Lua("sm:PlayEffectNew('hit', nil, 1, note('hit'), '', 2) sm:playClickEffect('click')");
                Assert.Equal(true, game.Lua("return sm:hasEffect('hit')")[0]);
                Assert.True(Source("_effect_audio_hit").isPlaying);
                Assert.True(game.RunUntil(() => Got(game, "hit") != null));
                Assert.Equal(false, game.Lua("return sm:hasEffect('hit')")[0]);
                AudioSource click = Source("_click_sound");
                Assert.Equal("click", click.clip.name);
                Assert.True(click.isPlaying);

                game.Lua("sm:playMovie('intro')");
                Assert.Contains("PlayFullScreenMovie intro.mp4 Hidden AspectFit", log.ToString());
                Assert.Equal(false, game.Lua("return veltelix.SoundManager.isEmulator()")[0]);

                game.Lua("sm:PlayEffect0('hit', nil, 1, nil) sm:Clear()");
                game.Frames(1);
                Assert.Equal(new object[] { false, null }, game.Lua("return sm:hasEffect('hit'), sm.currentMusic"));
                Assert.True(music == null && click.clip == null && GameObject.Find("_effect_audio_hit") == null);
            }
        }
        finally
        {
            Console.SetOut(console);
        }
    }

    [Fact]
    public void MusicFadesInFromThreeSecondsAndStopMusicCallsBackWhenDisabled()
    {
        using (GameHost game = Game())
        {
            game.Lua("sm:PlayMusic('bg1', false, nil, '', 2)");
            AudioSource music = Source("_soundManager");
            Assert.Equal(0f, music.volume);
            game.Frames(175);
            Assert.Equal(0f, music.volume);
            game.Frames(15);
            Assert.InRange(music.volume, 0.1f, 0.9f);
            game.Frames(20);
            Assert.Equal(1f, music.volume);

            SoundManager sm = SoundManager.GetInstance();
            sm.musicEable = false;
            sm.StopMusic((LuaFunction)game.Lua("return note('stopped')")[0]);
            game.Lua("sm:StopMusic(note('stopped'))");
            Assert.Equal(2.0, Got(game, "stopped"));
            Assert.Equal("bg1", sm.currentMusic);
        }
    }

    [Fact]
    public void AnEffectEndsAfterItsClipLengthAndOnlyTheLastQuickClickPlaysFromTheCache()
    {
        using (GameHost game = Game())
        {
            game.Lua("sm:PlayEffect0('hit', nil, 1, note('hit')) sm:PlayEffect0('hit', nil, 1, note('again'))");
            float start = Time.time;
            Assert.True(game.RunUntil(() => Got(game, "hit") != null));
            Assert.InRange(Time.time - start, 0.5f, 0.55f);
            Assert.Equal(new object[] { false, null }, game.Lua("return sm:hasEffect('hit'), got.again"));
            game.Lua("sm:PlayEffectNew('hit', nil, 1, nil, '', 2) sm:StopEffect('hit')");
            Assert.Equal(false, game.Lua("return sm:hasEffect('hit')")[0]);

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
            Assert.Same(first, click.clip);
        }
    }
}
