/*
 * Drives the scenes through Game.Begin and Game.Run just as typed console lines would, then reads
 * Host.objects and component fields to check scores, texts, spawns, pauses and scene changes. Game
 * and Host keep their state in statics, so parallel runs are turned off. Each test opens with
 * Begin, whose reload clears Host's objects and coroutines and sets timeScale back to 1.
 */
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test drives the example's scenes as its console does.
public class GameTests
{
    static T Get<T>(string name) => Game.Find(name).GetComponent<T>();
    static bool On(string name) => Get<Behaviour>(name).enabled;
    static string Text(string name) => Get<TextMeshProUGUI>(name).text;
    /// <summary>
    /// Counts clones apart from their spawner, since Instantiate appends "(Clone)" to the name.
    /// </summary>
    static GameObject[] Named(string name) => Host.objects.Where(o => o.name == name).ToArray();

    // Waits for the next berry, then the Player catches the oldest one, which has spawned its follower.
    static void Catch(int berries, int seconds)
    {
        for (int i = 0; i < berries; i++)
        {
            Game.Run("wait " + seconds);
            // Host.objects is kept in creation order, so this takes the oldest berry still alive,
            // which is the spawner itself on the first call.
            Game.Run("hit Player " + Host.objects.First(o => o.tag == "berry").name);
        }
    }

    [Fact]
    public void MenuPlayLoadsStageOneAndQuitEnds()
    {
        Game.Begin(0);
        Game.Run("press Play");
        Assert.Equal(1, Host.scene);
        Game.Begin(0);
        Game.Run("press Quit");
        Assert.True(Game.quit);
    }

    [Theory]
    [InlineData(1, 4, "Wonderful", 10, 15)]
    [InlineData(2, 6, "Fantastic", 15, 20)]
    public void StagesOneAndTwoShowTheirTextsAndAreWonAndNextLoadsTheNextStage(int scene, int seconds, string last, int lastAt, int winAt)
    {
        // In stage one, 5 catches show Great, and a 6th catch plus a second of waiting hide it. 4
        // more catches reach 10 and show Wonderful, and 5 more reach 15 and win. Stage two follows
        // the same pattern, with Fantastic at 15 and the win at 20.
        Game.Begin(scene);
        Catch(5, seconds);
        Assert.Equal("5 POINTS", Text("ScoreText"));
        Assert.True(On("Great"));
        Catch(1, seconds);
        Game.Run("wait 1");
        Assert.False(On("Great"));
        Catch(lastAt - 6, seconds);
        Assert.True(On(last));
        Assert.False(On("Congrats"));
        Catch(winAt - lastAt, seconds);
        Game.Run("wait 2");
        Assert.True(On("Congrats") && On("NextStage") && On("Next"));
        Assert.Equal(0, Time.timeScale);
        Game.Run("press Next");
        Assert.Equal(scene + 1, Host.scene);
    }

    [Fact]
    public void StageThreeShowsGreatWonderfulAndFantastic()
    {
        Game.Begin(3);
        Catch(5, 4);
        Assert.True(On("Great"));
        Catch(5, 4);
        Assert.True(On("Wonderful"));
        Catch(5, 4);
        Assert.True(On("Fantastic"));
        Assert.Equal("15 POINTS", Text("ScoreText"));
    }

    [Fact]
    public void PlayerPlaysMusicAndBerrySoundAndJumpsOnlyFromTheGround()
    {
        Game.Begin(1);
        Assert.True(Get<AudioSource>("Bmusic").isPlaying);
        Game.Run("hit Player Berry");
        Assert.True(Get<AudioSource>("SoundBerry").isPlaying);
        // Out of contact with rayad, a click leaves the vertical velocity at 0. Back in contact, a
        // click sets it to 20.
        Game.Run("leave Player rayad");
        Game.Run("click");
        Assert.Equal(0, Get<Rigidbody2D>("Player").velocity.y);
        Game.Run("hit Player rayad");
        Game.Run("click");
        Assert.Equal(20, Get<Rigidbody2D>("Player").velocity.y);
        Game.Run("hit Pajaro Player");
        Assert.False(Get<AudioSource>("Bmusic").isPlaying);
    }

    [Theory]
    [InlineData("Berry", 1, 4, 2.5f, 2.5f, -3)]
    [InlineData("Berry", 2, 6, 1.5f, 1.5f, -3)]
    [InlineData("Berry", 3, 4, -3f, 2f, -3)]
    [InlineData("Pajaro", 1, 4, -3.5f, -3.5f, -4)]
    [InlineData("Pajaro", 2, 6, 0f, 0f, -4)]
    public void SpawnersMoveLeftSpawnTheirPrefabAndGoOnPlayerOrRaya(string name, int scene, int seconds, float low, float high, float speed)
    {
        Game.Begin(scene);
        Assert.Equal(speed, Get<Rigidbody2D>(name).velocity.x);
        // For seconds 4, 3.9 s is 250 frames and the following 0.1 s is 6 more, making the full
        // 256. For seconds 6, it is 378 frames plus 6, making 384.
        Game.Run("wait " + (seconds - 0.1));
        Assert.Empty(Named(name + "(Clone)"));
        Game.Run("wait 0.1");
        var copy = Assert.Single(Named(name + "(Clone)"));
        Assert.Equal(15, copy.position.x);
        Assert.InRange(copy.position.y, low, high);
        Game.Run("wait " + (seconds + 0.1));
        Assert.Equal(2, Named(name + "(Clone)").Length);
        Assert.Equal(speed, copy.GetComponent<Rigidbody2D>().velocity.x);
        Game.Run("hit Player " + name);
        // The first hit removes the spawner and the second removes the older clone, which leaves
        // only the newer clone.
        Game.Run("hit raya " + name + "(Clone)");
        Assert.Empty(Named(name));
        Assert.Single(Named(name + "(Clone)"));
    }

    [Fact]
    public void StageThreeBirdsSpawnOnTimeAndTheStageIsWonAtEighty()
    {
        Game.Begin(3);
        Assert.False(On("Panel") || On("Congratulations") || On("YouAre"));
        // Begin's frame plus one second makes 65 frames, and by then the first bird has appeared
        // at height -2.
        Game.Run("wait 1");
        Assert.Equal(-2, Assert.Single(Named("Pajaro(Clone)")).position.y);
        Game.Run("tap Pajaro");
        Assert.Empty(Named("Pajaro"));
        // 1 + 78.9 + 0.1 s brings the time to 80 s, the moment the Panel, Congratulations and
        // YouAre must turn on and time must stop.
        Game.Run("wait 78.9");
        Assert.False(On("Panel"));
        Game.Run("wait 0.1");
        var birds = Named("Pajaro(Clone)");
        Assert.Equal(new float[] { -2, -4, 0, 2, 4 }, birds.Take(5).Select(b => b.position.y));
        Assert.InRange(birds[5].position.y, -4, 1);
        Assert.All(birds, b => Assert.Equal(5, b.position.x));
        Assert.True(On("Panel") && On("Congratulations") && On("YouAre"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void TapDestroysTheBirdItIsOn()
    {
        Game.Begin(3);
        Game.Run("wait 10");
        // Find picks the older clone, the one at -2, so only the bird at -4 may remain.
        Game.Run("tap Pajaro(Clone)");
        Assert.Equal(-4, Assert.Single(Named("Pajaro(Clone)")).position.y);
    }

    [Fact]
    public void BackgroundsScrollTheirMainTextureUntilPaused()
    {
        Game.Begin(1);
        Game.Run("wait 2");
        float main = Get<Renderer>("Background").material.GetTextureOffset("_MainTex").x;
        float top = Get<Renderer>("BackgroundTop").material.GetTextureOffset("_MainTex").x;
        // Over the two seconds, the main texture moves about 0.05 per second and the top one about
        // 0.01.
        Assert.Equal(0.1, main, 2);
        Assert.Equal(0.02, top, 3);
        Game.Run("hit Player Pajaro");
        Game.Run("wait 2");
        // The loss sets timeScale to 0, which makes deltaTime 0, so the offset must not change.
        Assert.Equal(main, Get<Renderer>("Background").material.GetTextureOffset("_MainTex").x);
    }

    [Theory]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void ABirdEndsTheGameAndTryReloadsTheStage(int scene)
    {
        Game.Begin(scene);
        Game.Run("hit Player Berry");
        // Try is still disabled while the game runs, so this press changes nothing and the point
        // stays.
        Game.Run("press Try");
        Assert.Equal("1 POINTS", Text("ScoreText"));
        Game.Run("hit Player Pajaro");
        Assert.True(On("GameOver") && On("Try"));
        Assert.Equal("1 POINTS", Text("ShowScore"));
        Assert.Equal(0, Time.timeScale);
        Assert.Empty(Named("Pajaro"));
        Game.Run("press Try");
        Assert.Equal(scene, Host.scene);
        Assert.Equal("0 POINTS", Text("ScoreText"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void WhilePausedNothingIsSpawnedAndADisabledNextDoesNothing()
    {
        Game.Begin(1);
        Game.Run("hit Player Pajaro");
        // Next stays disabled after a loss, so this press does nothing, and while the game is
        // paused no berry spawns in 5 s.
        Game.Run("press Next");
        Game.Run("wait 5");
        Assert.Equal(1, Host.scene);
        Assert.Empty(Named("Berry(Clone)"));
    }

    [Fact]
    public void ADestroyedSpawnerSpawnsNoMore()
    {
        Game.Begin(1);
        Game.Run("hit Player Berry");
        // Both spawners are destroyed, and Host drops the coroutines and Invokes of destroyed
        // objects, so neither spawns again.
        Game.Run("hit raya Pajaro");
        Game.Run("wait 5");
        Assert.Empty(Named("Berry(Clone)"));
        Assert.Empty(Named("Pajaro(Clone)"));
    }
}
