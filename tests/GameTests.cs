/*
 * Drives the in-game scripts through the engine helpers. Each test builds its objects with Make
 * and Obj, then either advances time with Engine.Play or fires collisions with Engine.Touch. It
 * then reads back positions, slider values, playing clips, text and PlayerPrefs. The cases cover
 * the music mood parameter, the scrolling backgrounds and clouds, the camera run on a full slider,
 * the floating combo text, and when bonus pickups are destroyed.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : EngineTest
{
    [Fact]
    public void MusicMoodFollowsStageFeverAndBombs()
    {
        BgmManager bgm = Make<BgmManager>("Bgm", typeof(CriAtomSource));
        CriAtomSource source = bgm.GetComponent<CriAtomSource>();
        Engine.Play(1 / 60f);
        Assert.Equal(CriAtomSource.Status.Playing, source.status);
        // After one frame the source is playing with the mood value at 0.3, the level before any
        // call.
        Assert.Equal(0.3f, source.GetAisac("Any"));

        // Each call is followed by half a second of play before its value is read. BgmBomb and
        // Damge both give 0.1, BgmFever and Fever both give 0.5, and BgmStage gives 0.4.
        foreach ((Action press, float mood) in new (Action, float)[] {
            (bgm.BgmStage, 0.4f), (bgm.BgmBomb, 0.1f), (bgm.BgmFever, 0.5f), (bgm.Damge, 0.1f), (bgm.Fever, 0.5f) })
        {
            press();
            Engine.Play(0.5f);
            Assert.Equal(mood, source.GetAisac("Any"));
        }
    }

    [Fact]
    public void BackgroundsAndCloudsScrollAndWrap()
    {
        Slider slider = Obj("SlideMeter", typeof(Slider)).GetComponent<Slider>();
        Transform title = Obj("Back", typeof(BackgroundController)).transform;
        Transform game = Obj("BackGame", typeof(BackgroundControllerGame)).transform;
        BackCloudControllerLeft left = Make<BackCloudControllerLeft>("CloudLeft");
        BackCloudControllerRight right = Make<BackCloudControllerRight>("CloudRight");
        // Both clouds read the same slider. At 0.5 neither cloud moves on the first frame, while
        // both backgrounds step 0.01 to the left.
        left._SlideMeter = right._SlideMeter = slider.gameObject;
        slider.value = 0.5f;

        Engine.Play(1 / 60f);
        Assert.Equal(-0.01f, title.position.x);
        Assert.Equal(-0.01f, game.position.x);
        Assert.Equal(0f, left.transform.position.x);
        Assert.Equal(0f, right.transform.position.x);

        // At a value just above zero, each cloud steps 0.1 to the left in one frame, from 0 to
        // -0.1.
        slider.value = 0.0001f;
        Engine.Play(1 / 60f);
        Assert.Equal(-0.1f, left.transform.position.x);
        Assert.Equal(-0.1f, right.transform.position.x);

        // These positions sit just past each object's left edge. One frame later the title
        // background reappears at 19.1, the game background at (20.47, 6.4) and both clouds at 19.
        title.position = new Vector3(-19.095f, 0);
        game.position = new Vector3(-20.455f, 0);
        left.transform.position = right.transform.position = new Vector3(-19.95f, 4.61f);
        Engine.Play(1 / 60f);
        Assert.Equal(19.1f, title.position.x);
        Assert.Equal((20.47f, 6.4f), (game.position.x, game.position.y));
        Assert.Equal(19f, left.transform.position.x);
        Assert.Equal(19f, right.transform.position.x);

        // At exactly 0 the two clouds part ways: the left one is expected at -0.2, and the right
        // one stays at 19.
        slider.value = 0;
        Engine.Play(1 / 60f);
        Assert.Equal(-0.2f, left.transform.position.x);
        Assert.Equal(19f, right.transform.position.x);
    }

    [Fact]
    public void FullSliderMovesTheCameraUpThenDown()
    {
        CameraMoving camera = Make<CameraMoving>("Camera", typeof(Animation));
        Slider slider = Obj("SlideMeter", typeof(Slider)).GetComponent<Slider>();
        camera._SlideMeter = slider.gameObject;
        Animation clips = camera.GetComponent<Animation>();
        Engine.Play(1 / 60f);

        // 0.9 is below full, so ValueCameraMove starts no clip.
        slider.value = 0.9f;
        camera.ValueCameraMove();
        Engine.Play(1.2f);
        Assert.False(clips.isPlaying);

        // At 1 the upward clip runs and the slider is held at 0.0001. Ten seconds later the
        // downward clip is playing with the same value, and one second after that the slider reads
        // 0.
        slider.value = 1;
        camera.ValueCameraMove();
        Engine.Play(1.2f);
        Assert.True(clips.IsPlaying("CameraTop@Animation"));
        Assert.Equal(0.0001f, slider.value);
        Engine.Play(10f);
        Assert.True(clips.IsPlaying("CameraBottom@Animation"));
        Assert.Equal(0.0001f, slider.value);
        Engine.Play(1f);
        Assert.Equal(0f, slider.value);
    }

    [Fact]
    public void ComboTextShowsAtTheTargetThenRisesAndFades()
    {
        GameObject main = Obj("Main Camera", typeof(Camera));
        main.tag = "MainCamera";
        CombBonusFlyText fly = Make<CombBonusFlyText>("Combo", typeof(Text));
        fly.target = Obj("Target").transform;
        fly.target.position = new Vector3(1, 2, 0);
        // With 5 stored under this key, the label is expected to read "combo+5".
        PlayerPrefs.SetInt("CombBonusFlyTextKey", 5);
        Engine.Play(1 / 60f);

        fly.StartCombBonusFlyText();
        Text label = fly.GetComponent<Text>();
        // The text starts at the target's screen point as seen by the main camera. After 0.1 s it
        // is higher, at the same x, and partly transparent.
        Vector3 at = Camera.main.WorldToScreenPoint(fly.target.position);
        Assert.Equal("combo+5", label.text);
        Assert.Equal((at.x, at.y), (fly.transform.position.x, fly.transform.position.y));

        Engine.Play(0.1f);
        Assert.True(fly.transform.position.y > at.y);
        Assert.Equal(at.x, fly.transform.position.x);
        Assert.True(label.color.a < 1);
    }

    [Fact]
    public void BonusesGoOnTheirTouchesAndTheTurnKey()
    {
        // Makes a tagged collider to touch a bonus with.
        Collider2D Collider(string tag)
        {
            GameObject o = Obj(tag, typeof(Collider2D));
            o.tag = tag;
            return o.GetComponent<Collider2D>();
        }

        // For both bonus types, a Wall touch leaves the object in place and a DeleteBonus touch
        // destroys it. The == null check is true for a destroyed Unity object.
        foreach (Type bonus in new[] { typeof(DestroySorena), typeof(DestroyStarBonus) })
        {
            GameObject kept = Obj("Bonus", bonus), deleted = Obj("Bonus", bonus);
            Engine.Touch(kept, Collider("Wall"));
            Engine.Touch(deleted, Collider("DeleteBonus"));
            Assert.False(kept == null);
            Assert.True(deleted == null);
        }

        // A Player touch destroys only the star it hits. The other star survives one frame, and is
        // destroyed on the next frame once GamePlayFixKey is 1.
        GameObject star = Obj("Star", typeof(DestroyStarBonus)), other = Obj("Star", typeof(DestroyStarBonus));
        Engine.Touch(star, Collider("Player"));
        Assert.True(star == null);
        Engine.Play(1 / 60f);
        Assert.False(other == null);
        PlayerPrefs.SetInt("GamePlayFixKey", 1);
        Engine.Play(1 / 60f);
        Assert.True(other == null);
    }
}
