/*
 * xUnit tests that each build a fresh Scene, advance time with Engine.Run and Engine.Frame, and
 * then check positions, flags, Time.timeScale, PlayerPrefs and the lines printed to the console.
 * The constructor sets the shared starting state before building the scene, and then captures the
 * console so that Lines can compare the output.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JobTests
{
    Scene scene;
    StringWriter log = new StringWriter();

    public JobTests()
    {
        // This is reset before the scene is built so that the title, not the round panel, comes
        // in. A previous test or Play may have left it at 1.
        PlayerPrefs.SetInt("GameInProgress", 0);
        Application.isEditor = false;
        scene = new Scene();
        // Output is captured after the scene is built, so Lines holds only what the test body
        // causes.
        Console.SetOut(log);
    }

    /// <summary>
    /// Splits the captured output into non-empty lines for exact comparisons.
    /// </summary>
    string[] Lines() => log.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);

    [Fact]
    public void TitleComesInOnFirstLaunchElseTheRoundPanel()
    {
        var title = scene.title;
        Engine.Run(3);
        Assert.Equal(0, title.playBtn.anchoredPosition3D.y);
        Assert.Equal(0, title.titleText.rotation.eulerAngles.y);
        Assert.Equal(new[] { "PlayOneShot nav0", "PlayOneShot nav1", "PlayOneShot nav2" }, Lines());

        // With the flag set to 1, a new scene skips the title: the play button stays at -1200 and
        // the round panel moves to -1000.
        PlayerPrefs.SetInt("GameInProgress", 1);
        title = new Scene().title;
        Engine.Run(4);
        Assert.Equal(-1200, title.playBtn.anchoredPosition3D.y);
        Assert.Equal(-1000, title.roundPanel.anchoredPosition3D.x);
    }

    [Fact]
    public void PlayShowsTheRoundAndStartsTheDiveClean()
    {
        var title = scene.title;
        Engine.Run(3);
        title.Play();
        // hitRocks is set before the wait. At 3.5 s after Play it must still be true, and by 3.7 s
        // GameStart's 3.6 s wait has cleared it.
        scene.game.hitRocks = true;
        Engine.Run(3.5f);
        Assert.True(scene.game.hitRocks);
        // A timeScale of 0.8 matches a rock hit, so the check below proves GameStart restores it
        // to 1.
        Time.timeScale = 0.8f;
        Engine.Run(0.2f);
        Assert.False(scene.game.hitRocks);
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1200, title.titleText.anchoredPosition3D.y);
        Assert.Equal(-1000, title.roundPanel.anchoredPosition3D.x);
        Assert.Equal(1, PlayerPrefs.GetInt("GameInProgress"));
    }

    [Fact]
    public void SpineSwingsAndKeepsTheLastAimAfterTheJump()
    {
        var spine = scene.spine;
        var control = scene.control;
        Engine.Run(0.3f);
        float lowest = spine.startPos.y;
        // 100 frames of 1/60 s sample about 1.7 s of swing. y must stay within aimSpeed of endPos
        // to startPos, and it must dip below endPos at least once.
        for (int i = 0; i < 100; i++)
        {
            Engine.Frame(1 / 60f);
            lowest = Math.Min(lowest, spine.transform.position.y);
            Assert.InRange(spine.transform.position.y, spine.endPos.y - spine.aimSpeed, spine.startPos.y + spine.aimSpeed);
            // While swinging, the two multipliers always sum to 2, to three decimals.
            Assert.Equal(2, control.jumpMultiplier + control.distanceMultiplier, 3);
        }
        Assert.True(lowest < spine.endPos.y);

        // After the jump, the height multiplier stays at its value from that moment.
        control.jump = true;
        float height = control.jumpMultiplier;
        Engine.Run(0.5f);
        Assert.Equal(height, control.jumpMultiplier);
    }

    [Fact]
    public void RockStopsOnlyADiverReadyForATrick()
    {
        var rock = scene.rock.gameObject;
        var hit = new Collision { transform = scene.Part("Back").transform };
        // A collision with a non-part is ignored, and so is a part hit before readyForTrick is
        // set.
        rock.SendMessage("OnCollisionEnter", new Collision { transform = scene.water.transform });
        rock.SendMessage("OnCollisionEnter", hit);
        Assert.False(scene.game.hitRocks);

        scene.diver.GetComponent<DiverScript>().readyForTrick = true;
        rock.SendMessage("OnCollisionEnter", hit);
        Assert.True(scene.game.hitRocks);
        // A counted hit removes the Rigidbody, stops the animator, makes the rock solid and slows
        // time to 0.8.
        Assert.Null(scene.diver.GetComponent<Rigidbody>());
        Assert.False(scene.diver.GetComponent<Animator>().enabled);
        Assert.False(rock.GetComponent<MeshCollider>().isTrigger);
        Assert.Equal(0.8f, Time.timeScale);
    }

    [Fact]
    public void FirstPartSplashesAndEveryPartSetsItsFlag()
    {
        var water = scene.water;
        Engine.Frame(1 / 60f);
        // An untagged collider is no body part, so hitWater stays false.
        water.gameObject.SendMessage("OnTriggerEnter", new GameObject("Rope").AddComponent<Collider>());
        Assert.False(water.hitWater);

        water.gameObject.SendMessage("OnTriggerEnter", scene.Part("FrontHead"));
        water.gameObject.SendMessage("OnTriggerEnter", scene.Part("Stomache"));
        Assert.Equal(new Vector3(1.5f, 0.37f, 4), GameObject.Find("Splash(Clone)").transform.position);
        Assert.Equal("FrontHead", scene.game.firstHitPoint);
        Assert.True(water.frontHead && water.stomache && !water.back);
        // 1.5 s covers FinishDive's one-second Invoke, after which timeScale is 1 and the first
        // hit point is logged.
        Engine.Run(1.5f);
        Assert.Equal(1, Time.timeScale);
        // splash1 plays once, although two parts entered the water.
        Assert.Single(Lines(), "PlayOneShot splash1");
        Assert.Contains("First hit point: FrontHead", Lines());
    }

    [Fact]
    public void ShareStartsOneActivityAndNoneInTheEditor()
    {
        scene.social.ShareButton();
        scene.social.ShareButton();
        Engine.Frame(1 / 60f);
        // In the editor, the third press must start no activity.
        Application.isEditor = true;
        scene.social.ShareButton();
        Engine.Frame(1 / 60f);
        var started = Assert.Single(Lines(), l => l.Contains("startActivity"));
        // The started activity is an ACTION_SEND intent of type text/plain, with EXTRA_TEXT
        // carrying a store details link.
        Assert.Matches(@"ACTION_SEND\) putExtra\(.+EXTRA_TEXT, .+store/apps/details\?id=.+\) setType\(text/plain\)", started);
    }

    [Fact]
    public void TweetAndRateOpenTheirLinks()
    {
        scene.social.Sharetweet();
        scene.social.RateButton();
        // The tweet text is URL-encoded, so %27, %3F and %3D stand for an apostrophe, ? and =.
        // Both url and related hold %09.
        Assert.Matches(@"^OpenURL http://twitter\.com/intent/tweet\?text=[^&]+%27[^&]+%3Fid%3D[\w.]+&url=%09&related=%09&lang=en$", Lines()[0]);
        Assert.Matches(@"^OpenURL market://details\?id=[\w.]+$", Lines()[1]);
    }
}
