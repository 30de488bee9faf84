/*
 * Drives the shared UI scripts (sprite animations, rotation, screen-ratio scaling, singletons,
 * logo swap, network page and ping indicator) through the Host frame loop and checks what they
 * show. The constructor resets Host before every test, and the assembly turns off parallel runs
 * because Host, PlayerPrefs and the singletons are static. Most helpers build GameObjects
 * inactive, wire fields or delegates, and only then activate them, so the scripts see their setup
 * when they start. Time moves only through Host.RunFrame and Host.Run, which makes each frame
 * count and interval in the asserts exact.
 */
using System.Collections.Generic;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CommonScriptsTests
{
    public CommonScriptsTests()
    {
        Host.Reset();
    }

    /// <summary>
    /// Parents first and deactivates last, so components added afterwards wait until the test calls
    /// SetActive(true).
    /// </summary>
    private static GameObject Inactive(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
        {
            go.transform.SetParent(parent);
        }
        go.SetActive(false);
        return go;
    }

    private static List<Sprite> Frames(int count)
    {
        List<Sprite> frames = new List<Sprite>();
        for (int i = 0; i < count; i++)
        {
            frames.Add(new Sprite());
        }
        return frames;
    }

    /// <summary>
    /// Builds a three-frame animation with its Image and records every frame index it reports
    /// through curDelegete into shown; activation comes last so Loop and AutoPlay are set before
    /// the script starts.
    /// </summary>
    private static UISpriteAnimation Anim(List<int> shown, bool loop, bool autoPlay)
    {
        GameObject go = Inactive("Anim");
        go.AddComponent<Image>();
        UISpriteAnimation anim = go.AddComponent<UISpriteAnimation>();
        anim.SpriteFrames = Frames(3);
        anim.Loop = loop;
        anim.AutoPlay = autoPlay;
        anim.curDelegete = shown.Add;
        go.SetActive(true);
        return anim;
    }

    /// <summary>
    /// Runs count frames of the same deltaTime; for example Step(4, 0.25f) advances exactly one
    /// second.
    /// </summary>
    private static void Step(int count, float deltaTime)
    {
        for (int i = 0; i < count; i++)
        {
            Host.RunFrame(deltaTime);
        }
    }

    [Fact]
    public void SpriteAnimation_StepsAtFpsAndLoopsBackToTheFirstFrame()
    {
        List<int> shown = new List<int>();
        UISpriteAnimation anim = Anim(shown, true, true);

        // Eight frames of 0.15 s make 1.2 s; the four expected indices fit one advance per quarter
        // second, with the index wrapping from 2 back to 0.
        Step(8, 0.15f);

        Assert.Equal(new[] { 1, 2, 0, 1 }, shown);
        Assert.Same(anim.SpriteFrames[1], anim.GetComponent<Image>().sprite);
    }

    [Fact]
    public void SpriteAnimation_PingPongBouncesAtBothEndsWithoutRepeatingThem()
    {
        List<int> shown = new List<int>();
        UISpriteAnimation anim = Anim(shown, true, false);
        // One frame runs before the call, so the component has had its first update before
        // playback is started without AutoPlay.
        Host.RunFrame();

        anim.PlayToEndToStart();
        Step(6, 0.25f);

        // The leading 0 is reported by the start itself, then six quarter-second advances follow;
        // 2 and 0 each appear once at a turn rather than twice.
        Assert.Equal(new[] { 0, 1, 2, 1, 0, 1, 2 }, shown);
    }

    [Fact]
    public void SpriteAnimation_WithoutLoopStopsOnTheLastFrame()
    {
        List<int> shown = new List<int>();
        UISpriteAnimation anim = Anim(shown, false, true);

        // Four quarter-second steps give only two advances, 1 and 2; without Loop the last two
        // steps report nothing and playback ends.
        Step(4, 0.25f);

        Assert.Equal(new[] { 1, 2 }, shown);
        Assert.False(anim.IsPlaying);
        Assert.Same(anim.SpriteFrames[2], anim.GetComponent<Image>().sprite);
    }

    [Fact]
    public void SpriteAnimation_StopReverseAndSetToEnd()
    {
        List<int> shown = new List<int>();
        UISpriteAnimation anim = Anim(shown, true, true);
        Step(1, 0.25f);

        anim.Stop();
        Step(2, 0.25f);
        // Stop reports a return to frame 0 at once, and the two steps after it add nothing.
        Assert.Equal(new[] { 1, 0 }, shown);
        Assert.Same(anim.SpriteFrames[0], anim.GetComponent<Image>().sprite);

        anim.ReverseAnimation();
        Step(3, 0.25f);
        // ReverseAnimation runs backwards from frame 0 and wraps to 2, so three steps add 2, 1 and
        // 0.
        Assert.Equal(new[] { 1, 0, 2, 1, 0 }, shown);

        anim.SetToEnd();
        Step(2, 0.25f);
        // SetToEnd jumps to frame 2, reports it once and halts, so the two steps after it add
        // nothing.
        Assert.Equal(new[] { 1, 0, 2, 1, 0, 2 }, shown);
        Assert.False(anim.IsPlaying);
        Assert.Same(anim.SpriteFrames[2], anim.GetComponent<Image>().sprite);
    }

    [Fact]
    public void SpriteAnimation_PlaysTheSoundEachTimeTheChosenFrameIsLeft()
    {
        UISpriteAnimation anim = Anim(new List<int>(), true, true);
        anim.SetSFEachSprite(1, "click");

        // The sound is tied to leaving frame 1: the first step only enters it, the second moves on
        // to 2 and plays it, and the next three steps (0, 1, 2) leave it once more.
        Step(1, 0.25f);
        Assert.Empty(Host.PlayedSounds);
        Step(1, 0.25f);
        Assert.Equal(new[] { "click" }, Host.PlayedSounds);
        Step(3, 0.25f);
        Assert.Equal(new[] { "click", "click" }, Host.PlayedSounds);
    }

    [Fact]
    public void SpriteAnimationPro_YoyoBouncesEvenWithoutLoop()
    {
        List<int> shown = new List<int>();
        GameObject go = Inactive("AnimPro");
        go.AddComponent<Image>();
        UISpriteAnimationPro anim = go.AddComponent<UISpriteAnimationPro>();
        anim.SpriteFrames = Frames(3);
        anim.Yoyo = true;
        anim.AutoPlay = true;
        anim.curDelegete = shown.Add;
        go.SetActive(true);

        Step(6, 0.25f);

        // With Yoyo set and Loop left false the frames still bounce, and playback keeps going.
        Assert.Equal(new[] { 1, 2, 1, 0, 1, 2 }, shown);
        Assert.True(anim.IsPlaying);

        anim.SpriteFrames = Frames(1);
        shown.Clear();
        Step(2, 0.25f);
        // With a single frame there is nowhere to move, so each step reports index 0 again.
        Assert.Equal(new[] { 0, 0 }, shown);
    }

    [Fact]
    public void Rotate_TurnsOneDegreeAboutZEachFrame()
    {
        GameObject go = new GameObject("Spinner");
        go.AddComponent<UIRotate>();

        // Three frames give 3 degrees whatever the deltaTime, so the turn is per frame, not per
        // second.
        Step(3, 0.02f);

        Assert.Equal(3f, go.transform.eulerAngles.z, 3);
        Assert.Equal(0f, go.transform.eulerAngles.x, 3);
        Assert.Equal(0f, go.transform.eulerAngles.y, 3);
    }

    [Fact]
    public void SpriteAutoLength_SetsYScaleFromTheScreenRatio()
    {
        Screen.width = 1080;
        Screen.height = 1920;
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<Canvas>();
        GameObject bar = new GameObject("Bar");
        bar.transform.SetParent(canvas.transform);
        bar.transform.localScale = new Vector3(2, 1, 1);
        bar.AddComponent<UISpriteAutoLength>();

        Host.RunFrame();

        Assert.Equal(2f, bar.transform.localScale.x, 4);
        // Screen height over width is 1920 / 1080; times the starting x scale of 2 this gives
        // about 3.556 for y, while x and z stay as set.
        Assert.Equal(1920f / 1080f * 2f, bar.transform.localScale.y, 4);
        Assert.Equal(1f, bar.transform.localScale.z, 4);
    }

    [Fact]
    public void Singleton_IsCreatedUnderMonoSingletonRootAndCreatedAgainAfterDestroy()
    {
        GameObject root = new GameObject("MonoSingletonRoot");

        // With a MonoSingletonRoot object in the scene the new instance is parented under it, and
        // a second call returns the same one.
        SoundManager first = SoundManager.GetInstance();
        Assert.Same(first, SoundManager.GetInstance());
        Assert.Same(root.transform, first.transform.parent);

        SoundManager.DestroyInstance();
        // A frame must run before the destroyed instance reads as null, and == is used because the
        // reference itself stays non-null.
        Host.RunFrame();
        Assert.True(first == null);

        SoundManager second = SoundManager.GetInstance();
        Assert.NotSame(first, second);
        Assert.Same(root.transform, second.transform.parent);
    }

    [Fact]
    public void Singleton_UsesTheSceneObjectAndWithoutMonoSingletonRootCreatesAtTheTop()
    {
        SoundManager placed = new GameObject("Sound").AddComponent<SoundManager>();

        // A SoundManager already present in the scene is returned instead of a new one.
        Assert.Same(placed, SoundManager.GetInstance());

        SoundManager.DestroyInstance();
        Host.RunFrame();
        Assert.True(placed == null);
        SoundManager created = SoundManager.GetInstance();
        Assert.False(created == null);
        // Without a MonoSingletonRoot the recreated instance has no parent.
        Assert.Null(created.transform.parent);
    }

    [Fact]
    public void LogoChange_ShowsTheNewLogoAtAwake()
    {
        GameObject go = Inactive("Logos");
        GameObject newLogo = Inactive("New", go.transform);
        GameObject oldLogo = new GameObject("Old");
        oldLogo.transform.SetParent(go.transform);
        LogoChange logo = go.AddComponent<LogoChange>();
        // The private fields are set by reflection while the object is still inactive, so they are
        // in place when it wakes.
        Host.SetField(logo, "mLanvedorLogo", newLogo);
        Host.SetField(logo, "mOldLogo", oldLogo);

        go.SetActive(true);

        Assert.True(newLogo.activeSelf);
        Assert.False(oldLogo.activeSelf);
    }

    [Fact]
    public void ParseException_AppendsThePosition()
    {
        // The message is the text, a period, then At (line,column) with the two numbers as given.
        Assert.Equal("Bad token. At (3,7)", new ParseException("Bad token", 3, 7).Message);
    }

    [Fact]
    public void NetworkPage_HidesItselfAfterThreeSeconds()
    {
        GameObject root = new GameObject("UIRoot");
        GameObject page = Inactive(GameUtility.NetworkPageAssetPath, root.transform);
        page.AddComponent<UINetworkPage>();

        UIManager.OpenUI(GameUtility.NetworkPageAssetPath, false);
        // The page is still shown at 2.9 s and hidden by 3.1 s; once it has closed, opening it
        // again restarts the three seconds.
        Host.Run(2.9f);
        Assert.True(page.activeSelf);
        Host.Run(0.2f);
        Assert.False(page.activeSelf);

        Host.Run(5f);
        UIManager.OpenUI(GameUtility.NetworkPageAssetPath, false);
        Host.Run(2.9f);
        Assert.True(page.activeSelf);
    }

    private static UINetPing NetPing(Sprite[] sprites, Image image)
    {
        // The ping object starts inactive so the sprite array and image field are set before it
        // begins pinging.
        GameObject go = Inactive("NetPing");
        image.transform.SetParent(go.transform);
        UINetPing ping = go.AddComponent<UINetPing>();
        Host.SetField(ping, "mSpriteArray", sprites);
        Host.SetField(ping, "mNetImage", image);
        return ping;
    }

    [Fact]
    public void NetPing_PingsTheConfiguredAddressAndShowsTheFastSprite()
    {
        Sprite[] sprites = Frames(5).ToArray();
        Image image = new GameObject("Net").AddComponent<Image>();
        UINetPing ping = NetPing(sprites, image);

        ping.gameObject.SetActive(true);
        Assert.Equal("127.0.0.1", ping.mCurIp);
        // Replies arrive on a background task, so each try sleeps in real time and then runs a
        // game second, for up to 20 tries, until the first result sets a sprite.
        for (int i = 0; i < 20 && image.sprite == null; i++)
        {
            Thread.Sleep(100);
            Host.Run(1f);
        }

        // The test expects a loopback round trip of at most 110 ms, which selects the last sprite.
        Assert.InRange(ping.mCurPing, 0, 110);
        Assert.Same(sprites[4], image.sprite);

        // The private mPing field is read by reflection; after another second it holds a different
        // object, so a fresh ping is sent each cycle.
        System.Reflection.FieldInfo sent = typeof(UINetPing).GetField("mPing", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
        object first = sent.GetValue(ping);
        Thread.Sleep(100);
        Host.Run(1f);
        Assert.NotSame(first, sent.GetValue(ping));
    }

    [Fact]
    public void NetPing_LevelsChangeAfter110_220And330Milliseconds()
    {
        Sprite[] sprites = Frames(5).ToArray();
        Image image = new GameObject("Net").AddComponent<Image>();
        UINetPing ping = NetPing(sprites, image);

        // Each pair is a round-trip time in ms and the expected sprite index: 110 still shows 4
        // and 111 drops to 3, so each limit (110, 220, 330) is inclusive.
        int[,] cases = { { 110, 4 }, { 111, 3 }, { 220, 3 }, { 221, 2 }, { 330, 2 }, { 331, 1 } };
        for (int i = 0; i < cases.GetLength(0); i++)
        {
            ping.DoWithNetInfo(cases[i, 0]);
            Assert.Same(sprites[cases[i, 1]], image.sprite);
        }
    }
}
