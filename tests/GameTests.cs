/*
 * Drives whole runs of the game through the console host from GameTest, and measures each run's
 * clock from runStart, which Play sets once the arena is entered. Helpers pick out an enemy that
 * came up in the last frame (still at x = ±5), turn an enemy's zone into the screen pixels that a
 * click or touch aims at, and step frame by frame. Hunt combines these: it records when each enemy
 * came up and shoots it at a chosen age. The tests compare the printed lines, PlayerPrefs values
 * and object state with the expected timing, scoring, aiming, death, pause and sharing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : GameTest
{
    /// <summary>
    /// Engine.time at the start of the current run. Play sets it, and a test that restarts without
    /// Play sets it by hand.
    /// </summary>
    double runStart;

    GameController Game
    {
        // Shown gives null while GameController is hidden, so this throws outside a run.
        get { return Shown("GameController").GetComponent<GameController>(); }
    }

    EnemyController[] Enemies
    {
        // Keeps the controller's order, so arrays taken at two moments can be compared element by
        // element.
        get { return Game.enemies.Select(e => e.GetComponent<EnemyController>()).ToArray(); }
    }

    // From the menu into a run of arena 0, as a player would.
    string Play()
    {
        string printed = Launch("press Play_Menu_Btn", "press SelectArena_Bttn 0", "press Play_Arena_Btn");
        // Taken after Launch returns, so RunTime counts from the arena start, where the tests
        // expect the first enemy at 5 s.
        runStart = Engine.time;
        return printed;
    }

    double RunTime
    {
        get { return Engine.time - runStart; }
    }

    // The middle of the enemy's zone, in screen pixels.
    static string At(EnemyController enemy)
    {
        string zone = enemy.transform.parent.name;
        // A zone name starting with Left gives x = 320, any other gives 960. Ending in top gives
        // 600, mid gives 360, anything else 120. For example, a Left…mid zone gives "320 360".
        return (zone.StartsWith("Left") ? "320 " : "960 ") + (zone.EndsWith("top") ? "600" : zone.EndsWith("mid") ? "360" : "120");
    }

    // An enemy that came up in the last frame still waits off screen.
    static bool JustUp(EnemyController enemy)
    {
        // Exact float equality: an enemy keeps its spawn x of ±5 only until a frame moves it, so
        // it counts as just up for about one frame.
        return enemy.isActive && Math.Abs(enemy.transform.localPosition.x) == 5f;
    }

    string EmptyZone()
    {
        // First throws if every enemy is up.
        return At(Enemies.First(e => !e.isActive));
    }

    static int Count(string printed, string line)
    {
        // Split counts non-overlapping matches: "a x b x" split on "x" gives 3 parts, so 2.
        return printed.Split(line).Length - 1;
    }

    string Frame()
    {
        // About one frame at 60 fps.
        return Type("wait 0.0167");
    }

    EnemyController NextEnemy()
    {
        // At least one frame passes before the check, so the enemy found by a previous call, which
        // has moved since, is not returned again straight away.
        do
        {
            Frame();
        }
        while (!Enemies.Any(JustUp));
        return Enemies.First(JustUp);
    }

    // Plays until the run's clock reaches `until`, shooting the k-th enemy up when it is age(k)
    // seconds old. Returns when each came up; each kill's age and points go to kills.
    List<double> Hunt(double until, Func<int, double> age, List<KeyValuePair<double, int>> kills)
    {
        List<double> times = new List<double>();
        Dictionary<EnemyController, int> up = new Dictionary<EnemyController, int>();
        while (RunTime < until)
        {
            // The extra 1/60 lets a shot land within a frame of the wanted age. For example, age
            // 0.25 for an enemy up at 5.000 is taken at RunTime 5.234, since 0.234 + 0.0167 ≥
            // 0.25. With age 0, the enemy is shot on the next pass, with no frame in between.
            EnemyController target = up.Keys.FirstOrDefault(e => RunTime - times[up[e]] + 1 / 60.0 >= age(up[e]));
            if (target == null)
            {
                // Only this branch advances time inside the loop.
                Frame();
            }
            else
            {
                int score = PlayerPrefs.GetInt("Score");
                Type("click " + At(target));
                // Records the age at the click and the score gained by it, read back from
                // PlayerPrefs.
                kills.Add(new KeyValuePair<double, int>(RunTime - times[up[target]], PlayerPrefs.GetInt("Score") - score));
                // Enemies come back from the pool, so one that comes up again is given a new index
                // below.
                up.Remove(target);
            }
            foreach (EnemyController enemy in Enemies.Where(JustUp))
            {
                up[enemy] = times.Count;
                times.Add(RunTime);
            }
        }
        // Arrival times in order, so index k is the k passed to age.
        return times;
    }

    static void AssertGaps(List<double> times, double from, double to, double gap)
    {
        // The 0.01 of slack lets an arrival at exactly `from` count despite float drift. More than
        // three arrivals are required, and each gap must lie within ±0.02 s, about a frame: 0.65
        // accepts 0.63 to 0.67.
        List<double> window = times.Where(t => t >= from - 0.01 && t <= to).ToList();
        Assert.True(window.Count > 3);
        for (int i = 1; i < window.Count; i++)
        {
            Assert.InRange(window[i] - window[i - 1], gap - 0.02, gap + 0.02);
        }
    }

    [Fact]
    public void StartingARunShowsTheArenaAndWornItemsAndIgnoresShotsFor5Seconds()
    {
        // Saved before Launch so the game starts with these values. IsSound 0 is expected to
        // disable the effects source but leave the background music on.
        PlayerPrefs.SetInt("Hats", 2);
        PlayerPrefs.SetInt("Face", 1);
        PlayerPrefs.SetInt("Score", 37);
        PlayerPrefs.SetInt("IsSound", 0);

        // Arena 2 is chosen, and the extra frame lets the first frame's prints be included.
        string printed = Launch("press Play_Menu_Btn", "press SelectArena_Bttn 2", "press Play_Arena_Btn") + Frame();

        Assert.True(printed.IndexOf("[ad] banner hidden") < printed.IndexOf("[scene] Game"));
        Assert.Contains("[sprite] bg = arena 2", printed);
        Assert.Contains("[text] score = Score: 0", printed);
        Assert.NotNull(Shown("hat_Items 2"));
        Assert.NotNull(Shown("face_Items 1"));
        Assert.NotNull(Shown("shirt_Items 0"));
        Assert.False(Shown("audioSource").GetComponent<AudioSource>().enabled);
        Assert.True(Shown("audioSource_BG").GetComponent<AudioSource>().enabled);

        // At 4.9 s a shot is still ignored: no miss is shown.
        Assert.DoesNotContain("liveSign", Type("wait 4.9", "click 320 600"));
        Type("wait 0.2");
        // At 5.1 s a click on an empty zone counts as a miss, and with sound off nothing is
        // played.
        printed = Type("click " + EmptyZone());
        Assert.Contains("[show] liveSign 0", printed);
        Assert.DoesNotContain("[sound]", printed);
    }

    [Fact]
    public void AnEnemyComesUpAt5SecondsSlidesInAndRaisesItsGun1SecondLater()
    {
        Play();

        EnemyController enemy = NextEnemy();
        // Compared to two decimal places.
        Assert.Equal(5.0, RunTime, 2);
        Assert.Single(Game.activeEnemies);
        // The stub prints [enter] with parent/name once the enemy moves into the camera's view.
        Assert.Contains("[enter] " + enemy.transform.parent.name + "/" + enemy.name, Type("wait 0.5"));
        Assert.InRange(Math.Abs(enemy.transform.localPosition.x), 1f, 1.2f);
        // The gun is expected to come up between 0.95 and 1.05 s after the enemy appears.
        Type("wait 0.45");
        Assert.False(enemy.shoot.activeInHierarchy);
        Type("wait 0.1");
        Assert.True(enemy.shoot.activeInHierarchy);
        Assert.False(enemy.idel.activeInHierarchy);
    }

    [Fact]
    public void EnemiesComeUpEvery065Then055At30Then040At60Then025At90()
    {
        Play();

        // Shooting each enemy as soon as it is seen keeps zones free, so arrivals follow the spawn
        // clock and are not held up by the six zones.
        List<double> times = Hunt(95, k => 0, new List<KeyValuePair<double, int>>());

        Assert.Equal(5.0, times[0], 2);
        AssertGaps(times, 5, 30, 0.65);
        // The 0.65 s gaps run on until the first arrival after 30 s: 5 + 40 × 0.65 = 31.0, checked
        // to one decimal.
        Assert.Equal(31.0, times.First(t => t > 30), 1);
        AssertGaps(times, 31, 60, 0.55);
        AssertGaps(times, 61, 90, 0.40);
        AssertGaps(times, 91, 95, 0.25);
    }

    [Fact]
    public void NoMoreEnemiesComeUpThanTheSixZonesHold()
    {
        Play();

        // Fifteen seconds with no shots. All six enemies are then expected to count as active,
        // with none left in the pool.
        Type("wait 15");

        Assert.Equal(6, Game.activeEnemies.Count);
        Assert.Empty(Game.nonActiveEnemies);
    }

    [Fact]
    public void AnEnemyIsWorth4Until15Seconds3Until2And2Until25()
    {
        // Ages cycle per enemy. By the rule asserted below, 0.25 and 1.25 earn 4 points, 1.75
        // earns 3 and 2.25 earns 2.
        double[] ages = { 0.25, 1.25, 1.75, 2.25 };
        List<KeyValuePair<double, int>> kills = new List<KeyValuePair<double, int>>();
        Play();

        Hunt(12, k => ages[k % 4], kills);

        // At least two full rounds of the four ages.
        Assert.True(kills.Count >= 8);
        foreach (KeyValuePair<double, int> kill in kills)
        {
            Assert.Equal(kill.Key < 1.5 ? 4 : kill.Key < 2 ? 3 : 2, kill.Value);
        }
        // The on-screen text must show the sum of all points gained.
        Assert.Contains("Score: " + kills.Sum(k => k.Value), Shown("score").GetComponent<TMPro.TextMeshProUGUI>().text);
    }

    [Fact]
    public void AClickKillsTheEnemyOfItsZoneAndAClickOnAnEmptyZoneIsAMiss()
    {
        Play();
        EnemyController enemy = NextEnemy();
        string zone = enemy.transform.parent.name;

        string printed = Type("click " + At(enemy)) + Frame();
        Assert.Contains("[sound] audioSource plays shoot_Sound", printed);
        Assert.Contains("[show] " + enemy.name + "/die", printed);
        Assert.Contains("[show] " + enemy.name + "/blood", printed);
        Assert.Contains("[text] score = Score: 4", printed);
        // An enemy in a right zone is expected to be shot by the left arm with the left muzzle
        // flash, and the reverse for a left zone.
        bool right = zone.StartsWith("Right");
        string flash = right ? "muzzelFlashLeft(Clone)" : "muzzelFlashRight(Clone)";
        Assert.Contains(right ? "[play] playerLeftArm/leftArm PlayerArm_Anim" : "[play] playerRightArm/rightArm PlayerArm_Anim", printed);
        Assert.Contains("[show] " + flash, printed);

        // A killed enemy stays listed as active for 0.35 s, and is back in the pool by 0.4 s.
        Type("wait 0.35");
        Assert.Contains(enemy.gameObject, Game.activeEnemies);
        Type("wait 0.05");
        Assert.Contains(enemy.gameObject, Game.nonActiveEnemies);
        Assert.False(enemy.isActive);
        // The muzzle flash clone is expected to be gone by about 0.5 s after the shot.
        Assert.Contains("[destroy] " + flash, Type("wait 0.1"));

        // The enemy is back in the pool, so its zone is empty: a miss.
        printed = Type("click " + At(enemy));
        Assert.Contains("[show] wrongHit(Clone)", printed);
        Assert.Contains("[show] liveSign 0", printed);
        Assert.Equal(4, PlayerPrefs.GetInt("Score"));
    }

    [Fact]
    public void ADyingEnemyIsNeitherKillNorMissAndAfterTheThirdMissNoShotCounts()
    {
        Play();
        EnemyController enemy = NextEnemy();
        Type("click " + At(enemy));
        // A second click on the dying enemy is neither a miss nor a kill: the score stays 4.
        Assert.DoesNotContain("liveSign", Type("click " + At(enemy)));
        Assert.Equal(4, PlayerPrefs.GetInt("Score"));

        Type("click " + EmptyZone());
        Type("click " + EmptyZone());
        // Markers count from 0, so the third miss shows liveSign 2.
        Assert.Contains("[show] liveSign 2", Type("click " + EmptyZone()));
        EnemyController next = NextEnemy();
        // After that, a click on a live enemy plays no sound and kills nothing.
        Assert.DoesNotContain("[sound]", Type("click " + At(next)));
        Assert.False(next.die.activeInHierarchy);
    }

    [Fact]
    public void ARightZoneFiresTheLeftArmAndALeftZoneTheRightArmAimedAtItsRow()
    {
        Play();
        InputController input = Shown("GameController").GetComponent<InputController>();
        Type("wait 5.1");

        // The arm opposite the zone takes the row's angle (left arm: 35 top, 5 mid) and a gun
        // sprite picked by row. The other arm is expected at ±65 with sprite 3.
        Type("click 960 600");
        Assert.Equal(35f, input.leftArm.transform.rotation.eulerAngles.z);
        Assert.Equal(65f, input.rightArm.transform.rotation.eulerAngles.z);
        Assert.Equal("leftGunPositions 0", input.leftGun.sprite.name);
        Assert.Equal("rightGunPositions 3", input.rightGun.sprite.name);
        Type("click 320 120");
        Assert.Equal(35f, input.rightArm.transform.rotation.eulerAngles.z);
        Assert.Equal(-65f, input.leftArm.transform.rotation.eulerAngles.z);
        Assert.Equal("rightGunPositions 2", input.rightGun.sprite.name);
        Assert.Equal("leftGunPositions 3", input.leftGun.sprite.name);
        Type("click 960 360");
        Assert.Equal(5f, input.leftArm.transform.rotation.eulerAngles.z);
        Assert.Equal("leftGunPositions 1", input.leftGun.sprite.name);
    }

    [Fact]
    public void OneFingerShootsLikeAClick()
    {
        Play();
        EnemyController enemy = NextEnemy();

        Assert.Contains("[show] " + enemy.name + "/die", Type("touch " + At(enemy)));
        Assert.Contains("[show] liveSign 0", Type("touch " + EmptyZone()));
    }

    [Fact]
    public void TwoFingersOnBothHalvesFireBothGuns()
    {
        Play();
        InputController input = Shown("GameController").GetComponent<InputController>();
        Type("wait 5.1");

        // One finger per half: both arms fire, each at -35 (right arm at the left top, left arm at
        // the right bottom).
        string printed = Type("touch 320 600 960 120");

        Assert.Contains("[show] muzzelFlashRight(Clone)", printed);
        Assert.Contains("[show] muzzelFlashLeft(Clone)", printed);
        Assert.Equal(-35f, input.rightArm.transform.rotation.eulerAngles.z);
        Assert.Equal(-35f, input.leftArm.transform.rotation.eulerAngles.z);
    }

    [Fact]
    public void TwoFingersOnOneHalfFireOnlyTheFirstAndLeaveTheNextPairAlone()
    {
        Play();
        InputController input = Shown("GameController").GetComponent<InputController>();
        Type("wait 5.1");

        // Both fingers on the left half: only the first fires, so the right arm aims at the top
        // row and just one flash is shown.
        string printed = Type("touch 320 600 320 120");
        Assert.Equal(1, Count(printed, "[show] muzzelFlashRight(Clone)"));
        Assert.Equal(-35f, input.rightArm.transform.rotation.eulerAngles.z);

        // The next touch, on both halves, fires both arms as normal.
        printed = Type("touch 320 360 960 360");
        Assert.Contains("[show] muzzelFlashRight(Clone)", printed);
        Assert.Contains("[show] muzzelFlashLeft(Clone)", printed);
    }

    [Fact]
    public void AnEnemyLeftAliveShootsThePlayerAndTheRunEnds()
    {
        Play();
        EnemyController killer = NextEnemy();
        // The second enemy is shot, so only the first is left alive to fire.
        Type("click " + At(NextEnemy()));

        string printed = Type("wait 2");
        Assert.Contains("[print] Player Killed!!", printed);
        Assert.Contains("[show] playerDeathBody", printed);
        Assert.Contains("[hide] playerHead", printed);
        // The blood is expected on the side opposite the killer's left flag.
        Assert.Contains(killer.left ? "[show] playerBloodRight" : "[show] playerBloodLeft", printed);
        Assert.All(Game.enemies, e => Assert.False(e.activeInHierarchy));
        Assert.DoesNotContain("gameOverScreen", printed);

        // The game-over screen is expected one second after the death, not before. With one kill
        // the score and high score are 4, and coins 0 since the score is under 100.
        printed = Type("wait 1");
        Assert.Contains("[show] gameOverScreen", printed);
        Assert.Contains("[text] gameOverScreen/gameScoreText = 4", printed);
        Assert.Contains("[text] gameOverScreen/highScoreText = 4", printed);
        Assert.Contains("[text] gameOverScreen/coinsText = 0", printed);
        Assert.Contains("[ad] interstitial shown", printed);
        Assert.Contains("[ad] banner shown", printed);
    }

    [Fact]
    public void GameOverPays20CoinsForEachFullHundredAndKeepsAHigherHighScore()
    {
        PlayerPrefs.SetInt("TotalCoins", 50);
        PlayerPrefs.SetInt("HighScore", 1000);
        Play();

        // Each enemy is shot at about 0.1 s old for 4 points. After 30 s the enemies left alive
        // end the run within the following 5 s.
        Hunt(30, k => 0.1, new List<KeyValuePair<double, int>>());
        Type("wait 5");

        int score = PlayerPrefs.GetInt("Score");
        Assert.InRange(score, 100, 999);
        // Integer division: a score of 152 gives 1 × 20 = 20 coins, and TotalCoins becomes 50 + 20
        // = 70, while HighScore stays 1000.
        Assert.Equal(score / 100 * 20, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(50 + score / 100 * 20, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Equal(1000, PlayerPrefs.GetInt("HighScore"));
        Assert.NotNull(Shown("gameOverScreen"));
    }

    [Fact]
    public void PauseFreezesTheRunAndResumeGoesOnFromThere()
    {
        Play();
        NextEnemy();
        // The enemy has been up for about 1.2 s. Unpaused, it fires within 1.5 s more, as the end
        // of this test expects.
        Type("wait 1.2");

        string printed = Type("press Paused_Btn");
        Assert.NotNull(Shown("pausedScreen"));
        Assert.Contains("[ad] interstitial shown", printed);
        Assert.Contains("[ad] banner shown", printed);
        float[] places = Enemies.Select(e => e.transform.localPosition.x).ToArray();
        int up = Game.activeEnemies.Count;
        // Five seconds paused must change neither the enemies' places nor how many are up.
        Assert.DoesNotContain("Player Killed", Type("wait 5"));
        Assert.Equal(places, Enemies.Select(e => e.transform.localPosition.x).ToArray());
        Assert.Equal(up, Game.activeEnemies.Count);

        Assert.Contains("[ad] banner hidden", Type("press Resume_Btn"));
        Assert.Null(Shown("pausedScreen"));
        Assert.Contains("Player Killed", Type("wait 1.5"));
    }

    [Fact]
    public void PlayAgainAndMenuStartAFreshRunOrTheMenuNotFrozen()
    {
        PlayerPrefs.SetInt("TotalCoins", 70);
        Play();
        Type("wait 6", "press Paused_Btn");

        string printed = Type("press PlayAgain_Btn");
        Assert.True(printed.IndexOf("[ad] banner hidden") < printed.IndexOf("[scene] Game"));
        // Play is not used here, so the run clock is restarted by hand.
        runStart = Engine.time;
        NextEnemy();
        Assert.Equal(5.0, RunTime, 2);

        Type("wait 4");
        printed = Type("press Menu_Btn");
        Assert.True(printed.IndexOf("[ad] banner hidden") < printed.IndexOf("[scene] Menu"));
        // Leaving a running game for the menu must restore the time scale to 1.
        Assert.Equal(1f, Time.timeScale);
        Assert.Contains("[text] coins/coinsText = 70", Type("press Play_Menu_Btn"));
    }

    [Fact]
    public void FacebookShareInTheGamePostsOrPausesBehindTheErrorDialog()
    {
        Play();
        // Read by the sharing stub when the button is pressed, so setting it after Play takes
        // effect.
        Environment.SetEnvironmentVariable("DEVICE_HAS_FACEBOOK", "1");
        Assert.Contains("[share] Facebook post with a screenshot", Type("press ShareScreenshotOnFB"));
        Assert.Equal(1f, Time.timeScale);

        Environment.SetEnvironmentVariable("DEVICE_HAS_FACEBOOK", null);
        Type("press ShareScreenshotOnFB");
        // Without Facebook, the game is expected to freeze behind the error dialog. Closing the
        // dialog leaves the pause screen showing.
        Assert.Equal(0f, Time.timeScale);
        Assert.NotNull(Shown("errorDialogBox_FBShare"));
        Type("press Close_Dialog_Btn");
        Assert.Null(Shown("errorDialogBox_FBShare"));
        Assert.NotNull(Shown("pausedScreen"));
    }
}
