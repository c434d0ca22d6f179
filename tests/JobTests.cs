/*
 * Runs the game scene frame by frame and checks what a player meets: screens, car speed and
 * steering, road building, hazards, pickups, missions, ads, sound and saved progress. JobTests and
 * RuleTests derive from SceneTest, whose constructor captures console output, wipes PlayerPrefs
 * and starts a fresh Scene. Tests then move the car with Put, build road objects with Road and
 * step frames with Scene.Run or RunUntil. Sounds and ads are checked as lines written to the
 * console, and because Console, PlayerPrefs and GameObject.Find are static, parallel runs are
 * switched off so tests cannot read each other's state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program afresh: no saved progress, the scene of example/, one frame run,
// and no road made ahead but what the test builds.
public abstract class SceneTest
{
    protected readonly Scene scene;
    protected readonly StringWriter output = new StringWriter();

    protected SceneTest()
    {
        // Redirected before the scene is made, so sounds written during startup are captured too.
        Console.SetOut(output);
        // Removes the best score, money, counters and mission levels an earlier test saved.
        PlayerPrefs.DeleteAll();
        scene = new Scene();
        scene.Run(1);
        GameObject.Find("Ground 0").GetComponent<Ground>().frst = false;
    }

    protected Transform Car => scene.papa.transform;

    protected void Play()
    {
        // Runs one frame after the press, so each test starts from a frame already inside the run.
        scene.ui.Play();
        scene.Run(1);
    }

    protected void Lose()
    {
        // The first test shows the lose screen still hidden 95 frames after Lose is set and up by
        // 102, so these 102 frames reach it.
        scene.game.Lose = true;
        scene.Run(102);
    }

    protected bool RunUntil(Func<bool> done, int frames = 500)
    {
        // Checks before each frame and stops early once done holds; if done is already true no
        // frame runs, and the final check also counts a condition met on the last allowed frame.
        for (int i = 0; i < frames && !done(); i++) scene.Run(1);
        return done();
    }

    // Road objects built as the scene builds them, on a road switched on once they are set.
    protected T Road<T>(Func<GameObject, T> build)
    {
        GameObject road = Scene.Make("road", null, 0f, 0f, 0f);
        road.SetActive(false);
        T made = build(road);
        road.SetActive(true);
        // Returns what build gave back, so a caller can still change it, as the tunnel and oil
        // slick tests widen a collider, before the next frame runs.
        return made;
    }

    /// <summary>
    /// Only x and z change; the car keeps its height.
    /// </summary>
    protected void Put(float x, float z) => Car.position = new Vector3(x, Car.position.y, z);
}

public class JobTests : SceneTest
{
    [Fact]
    public void StartScreenRunPauseAndLoseScreen()
    {
        Assert.True(scene.ui.onStart);
        Assert.InRange(scene.missions.num, 1, 6);
        Play();
        Assert.True(scene.ui.onGame && !scene.ui.onStart);
        // Pause toggles: the first call stops time with timeScale 0, the second resumes at 1.
        scene.ui.Pause();
        Assert.True(scene.ui.onPause && !scene.ui.onGame && Time.timeScale == 0f);
        scene.ui.Pause();
        Assert.True(scene.ui.onGame && Time.timeScale == 1f);
        scene.game.Lose = true;
        // The lose screen waits: still hidden after 95 frames, shown by frame 102.
        scene.Run(95);
        Assert.False(scene.ui.onLose);
        scene.Run(7);
        Assert.True(scene.ui.onLose && !scene.ui.onGame && Time.timeScale == 0f);
    }

    [Fact]
    public void CarSpeedsUpAndSteersOnTheRoad()
    {
        Play();
        scene.Run(200);
        // After 200 frames the forward speed spz lies between 130 and 150.
        Assert.InRange(scene.car.spz, 130f, 150f);
        scene.ui.Right(true);
        scene.Run(10);
        Assert.True(Car.position.x > -10f);
        // Right is released before Left is pressed, so only one direction is held.
        scene.ui.Right(false);
        scene.ui.Left(true);
        scene.Run(40);
        Assert.True(scene.papa.GetComponent<Rigidbody>().velocity.x < 0f);
    }

    [Fact]
    public void CrashCostsHpAndZeroHpLosesTheRun()
    {
        // Without Play the car still moves for 150 frames, then is stopped dead; the sudden stop
        // takes HP below its full 200 and plays the hit sound.
        scene.Run(150);
        scene.papa.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 0f);
        scene.Run(12);
        Assert.True(scene.car.HP < 200f);
        Assert.Contains("sound hit", output.ToString());
        scene.car.HP = 0f;
        scene.Run(12);
        Assert.True(scene.game.Lose);
    }

    [Fact]
    public void RoadIsMadeAheadAndRemovedBehind()
    {
        Ground first = GameObject.Find("Ground 0").GetComponent<Ground>();
        // Turning frst back on lets Ground 0 build ahead again, and filling every Ground entry
        // with one segment makes the next piece a known clone, Ground A(Clone).
        first.frst = true;
        first.col = 2;
        Array.Fill(scene.game.Ground, scene.segment);
        Put(-11f, 251f);
        scene.Run(1);
        GameObject next = GameObject.Find("Ground A(Clone)");
        // Segments are 517 apart: with the car 251 into Ground 0, the next one is placed at z 517.
        Assert.Equal(517f, next.transform.position.z);
        Put(-11f, 517f + 251f);
        scene.Run(1);
        // The piece after that is a trampoline segment, Ground T, even though every Ground entry
        // is the plain segment.
        Assert.True(GameObject.Find("Ground T(Clone)"));
        Put(-11f, 517f + 701f);
        scene.Run(1);
        // At z 1218 the car is 701 past the start of the segment at 517, which is destroyed by
        // then and so converts to false.
        Assert.False(next);
    }

    [Fact]
    public void ScoreAndBestAreShownAndTheBestIsSaved()
    {
        Play();
        // The score is z divided by 15 in metres: z 150 gives 10m, and with no saved best the best
        // shows the same.
        Put(-11f, 150f);
        scene.Run(1);
        Assert.Equal("Score 10m", scene.ui.ImScore.text);
        Assert.Equal("Best 10m", scene.ui.ImBest.text);
        Lose();
        Assert.Equal(10, PlayerPrefs.GetInt("BestScore"));
    }

    [Fact]
    public void AirRaidDropsABombThatLeavesACrater()
    {
        Play();
        // A bomb timer f of 1.2 brings an air raid within 15 frames, with the danger screen and
        // the alert sound.
        scene.game.f = 1.2f;
        scene.Run(15);
        Assert.True(scene.ui.onDanger);
        Assert.Contains("sound alert", output.ToString());
        // One raid in order: the bomb appears with a whistle, then a crater with an explosion,
        // then the bomb is gone.
        Assert.True(RunUntil(() => GameObject.Find("Bomb(Clone)")));
        Assert.Contains("sound svist", output.ToString());
        Assert.True(RunUntil(() => GameObject.Find("voronka(Clone)")));
        Assert.Contains("sound bom", output.ToString());
        Assert.True(RunUntil(() => !GameObject.Find("Bomb(Clone)")));
    }

    [Fact]
    public void BombOnTheCarCosts35Hp()
    {
        Play();
        // One frame's fall (9 down, 3 back) brings it onto the car.
        GameObject falling = UnityEngine.Object.Instantiate(scene.bombPrefab, Car.position + new Vector3(0f, 9f, 3f), Quaternion.identity);
        falling.SetActive(true);
        scene.Run(2);
        Assert.Equal(165f, scene.car.HP);
    }

    [Fact]
    public void ArmedCraterGoes200BehindTheCar()
    {
        GameObject crater = UnityEngine.Object.Instantiate(scene.crater, new Vector3(-11f, -6.9f, 0f), Quaternion.identity);
        crater.GetComponent<Voronka>().isArmed = true;
        // With the crater at z 0, the car at z 199 keeps it and at z 201 removes it, while the
        // prefab it was cloned from stays.
        Put(-11f, 199f);
        scene.Run(1);
        Assert.True(crater);
        Put(-11f, 201f);
        scene.Run(1);
        Assert.False(crater);
        Assert.True(scene.crater);
    }

    [Fact]
    public void ZombieWalksAtTheCarAndFallsApartWhenHit()
    {
        // A spawner 150 ahead in the car's lane gives a Zombie clone within two frames.
        Road(r => Scene.Thing<ZombieSpawner>(r, -11f, 150f, 0f));
        scene.Run(2);
        Zombie zombie = GameObject.Find("Zombie(Clone)").GetComponent<Zombie>();
        float z = zombie.transform.position.z;
        scene.Run(10);
        // It walks toward the car, so its z falls.
        Assert.True(zombie.transform.position.z < z);
        // When the car hits it, the kill count rises, the blood sound plays and its ragdoll parts
        // stop being kinematic before it is removed.
        Assert.True(RunUntil(() => scene.globalGame.zomb == 1));
        Assert.Contains("sound blood", output.ToString());
        Assert.False(zombie.ragdollParts[1].GetComponent<Rigidbody>().isKinematic);
        Assert.True(RunUntil(() => !zombie));
    }

    [Theory]
    [InlineData("barrel", "bar")]
    [InlineData("bash", "bash")]
    [InlineData("plant", "plant1")]
    [InlineData("mine", null)]
    public void DestructibleIsCountedAndGoesWhenItsParticlesEnd(string name, string counter)
    {
        // Built 20 ahead in the car's lane; every kind but the mine has its own PlayerPrefs
        // counter.
        DestroedObj obj = Road(r => Scene.Destructible(r, name, -11f, 20f));
        Assert.True(RunUntil(() => obj.Contact));
        scene.Run(1);
        if (counter != null) Assert.Equal(1, PlayerPrefs.GetInt(counter));
        // Only the barrel explodes, with the explosion sound, a crater and 40 to 44 HP lost from
        // 200; the others leave HP full.
        Assert.Equal(name == "barrel", output.ToString().Contains("sound bom"));
        Assert.Equal(name == "barrel", (bool)GameObject.Find("voronka(Clone)"));
        Assert.InRange(scene.car.HP, name == "barrel" ? 156f : 200f, name == "barrel" ? 160f : 200f);
        Assert.True(RunUntil(() => !obj, 60));
    }

    [Fact]
    public void HeartGivesHpAndCoinsAreBankedWhenTheRunIsLost()
    {
        Play();
        money heart = null, coin = null;
        // Each pickup turns out a heart or a coin; built 1000 ahead, out of the car's reach, they
        // are made until one of each is found.
        while (heart == null || coin == null)
        {
            money pickup = Road(r => Scene.Pickup(r, -11f, 1000f));
            scene.Run(1);
            if (pickup.hart.activeSelf) heart = pickup;
            else coin = pickup;
        }
        scene.car.HP = 100f;
        heart.transform.position = Car.position;
        coin.transform.position = Car.position + new Vector3(0f, 0f, 20f);
        scene.Run(2);
        // A heart adds about 35 HP: 100 becomes 135 to 137.
        Assert.InRange(scene.car.HP, 135f, 137f);
        Assert.Equal(1, PlayerPrefs.GetInt("heart"));
        // The coin, set 20 ahead of the car, is counted in ui.mon.
        Assert.True(RunUntil(() => scene.ui.mon == 1));
        Assert.Contains("sound money", output.ToString());
        Lose();
        scene.Run(5);
        // Coins reach globalGame.money and the saved Money only after the loss.
        Assert.Equal(1, scene.globalGame.money);
        Assert.Equal(1, PlayerPrefs.GetInt("Money"));
    }

    [Fact]
    public void DoubleBonusSetsX2ForSixSeconds()
    {
        Play();
        DoubleBonus bonus;
        // A bonus that is gone after its first frame is built again until one stays.
        do
        {
            bonus = Road(r => Scene.Bonus(r, -11f, 1000f));
            scene.Run(1);
        } while (!bonus);
        bonus.transform.position = Car.position;
        scene.Run(2);
        Assert.True(scene.globalGame.x2 && !bonus);
        Assert.Contains("sound bonus", output.ToString());
        Assert.Equal(1f, scene.ui.x2.canvasRenderer.GetAlpha());
        // The end is checked from both sides: still on 292 frames after pickup, off by 307, with
        // the icon hidden.
        scene.Run(290);
        Assert.True(scene.globalGame.x2);
        scene.Run(15);
        Assert.False(scene.globalGame.x2);
        Assert.Equal(0f, scene.ui.x2.canvasRenderer.GetAlpha());
    }

    [Fact]
    public void OilSlickKeepsTheSteeringForItsTime()
    {
        Play();
        // Holding right for two frames on a slick at the car's start sets both slide flags and
        // starts the oilrt particles.
        Road(r => Scene.Thing<OilSlick>(r, -11f, 0f, 10f));
        scene.ui.Right(true);
        scene.Run(2);
        scene.ui.Right(false);
        scene.Run(1);
        Assert.True(scene.car.rt && scene.car.lf);
        Assert.True(GameObject.Find("oilrt").GetComponent<ParticleSystem>().isPlaying);
        // Right was released, yet InputX stays 1.
        Assert.Equal(1, scene.car.InputX);
        Put(-11f, 100f);
        // Even off the slick at z 100, the steer holds for 55 frames and is cleared within 65.
        scene.Run(55);
        Assert.Equal(1, scene.car.InputX);
        scene.Run(10);
        Assert.False(scene.car.rt || scene.car.lf);
        Assert.Equal(0, scene.car.InputX);
    }

    [Fact]
    public void TunnelPutsTheCarOnALaneWithoutSteering()
    {
        // Widened to 180 so it spans every lane; inside, sideways speed is 0 and the car sits on
        // one of three lane positions, and 30 returns afterward.
        Road(r => Scene.Thing<tonnel>(r, -6f, 10f, 40f)).GetComponent<BoxCollider>().size.x = 180f;
        Assert.True(RunUntil(() => scene.car.maxspeedX == 0f));
        Assert.Contains(Car.position.x, new[] { -11f, 64f, -76.7f });
        Assert.True(RunUntil(() => scene.car.maxspeedX == 30f));
    }

    [Fact]
    public void TrampolineHoldsTheTrumpFlag()
    {
        Road(r => Scene.Thing<traumplin>(r, -11f, 10f, 20f));
        Assert.True(RunUntil(() => scene.car.trump));
        Assert.True(RunUntil(() => !scene.car.trump));
    }

    [Fact]
    public void SafeAreaStopsTheBombTimer()
    {
        Play();
        // The area runs 100 from z 0; two frames put the car inside before f is read.
        Road(r => Scene.Thing<Area>(r, -11f, 0f, 100f));
        scene.Run(2);
        float f = scene.game.f;
        scene.Run(50);
        Assert.True(scene.game.ar);
        Assert.Equal(f, scene.game.f);
        // Leaving the area lets the timer run down again.
        Put(-11f, 200f);
        scene.Run(2);
        Assert.False(scene.game.ar);
        Assert.True(scene.game.f < f);
    }

    [Fact]
    public void SandStormFollowsAndEndsTheRun()
    {
        Play();
        Transform storm = GameObject.Find("SandStorm").transform;
        Put(-11f, 1000f);
        scene.Run(1);
        // The storm trails the car by 270, to one decimal place.
        Assert.Equal(1000f - 270f, storm.position.z, 1);
        scene.car.InputZ = 0;
        scene.car.speedZ = 0f;
        // With the car stopped, the storm catches up and ends the run within 1000 frames.
        Assert.True(RunUntil(() => scene.game.Lose, 1000));
    }

    [Fact]
    public void FallingObjectGetsGravityWithin1000()
    {
        // Added inside Road so the Rigidbody exists before the road is switched on; 1100 ahead
        // keeps gravity off, and with the car at z 101 the gap is 999, under 1000.
        Rigidbody rock = Road(r => Scene.Thing<FallingObject>(r, -11f, 1100f, 0f).gameObject.AddComponent<Rigidbody>());
        rock.useGravity = false;
        scene.Run(1);
        Assert.False(rock.useGravity);
        Put(-11f, 101f);
        scene.Run(1);
        Assert.True(rock.useGravity);
    }

    [Fact]
    public void CulledMeshShowsWithin240()
    {
        // 500 ahead hides the mesh; with the car at z 261 the gap is 239, under 240, so it shows.
        MeshRenderer mesh = Road(r => Scene.Thing<culling>(r, -11f, 500f, 0f).gameObject.AddComponent<MeshRenderer>());
        scene.Run(1);
        Assert.False(mesh.enabled);
        Put(-11f, 261f);
        scene.Run(1);
        Assert.True(mesh.enabled);
    }

    [Fact]
    public void MissionPaysOnceRaisesItsLevelAndCanBeSkipped()
    {
        scene.missions.num = 1;
        Play();
        Assert.Equal("Mission: Kill 20 zombies  15$", scene.missionText.text);
        scene.globalGame.zomb = 20;
        scene.Run(1);
        Assert.Equal(15, scene.globalGame.money);
        // The level is kept under the mission number written twice, "11", and rises from 0 to 1.
        Assert.Equal(1, PlayerPrefs.GetInt("11"));
        Assert.Equal("Complite: Kill 20 zombies  15$", scene.missionText.text);
        scene.Run(120);
        Assert.Equal(0, scene.missions.num);
        scene.missions.num = 4;
        scene.missions.SkipMission();
        // After skipping mission 4, 5 is saved under Money, out of the 15 just paid.
        Assert.Equal(5, PlayerPrefs.GetInt("Money"));
        Assert.Equal("Mission skipped", scene.missionText.text);
    }

    [Fact]
    public void RewardedVideoPaysAndDisablesTheButton()
    {
        Play();
        scene.cinema.onClick.Invoke();
        // A rewarded video pays 75 to 79, saved at once.
        Assert.InRange(scene.globalGame.money, 75, 79);
        Assert.Equal(scene.globalGame.money, PlayerPrefs.GetInt("Money"));
        Assert.False(scene.cinema.interactable);
    }

    [Fact]
    public void MusicAndEnginePlayDuringTheRunAndFadeOtherwise()
    {
        Play();
        scene.Run(200);
        AudioSource engine = scene.papa.GetComponent<AudioSource>();
        Assert.True(scene.globalGame.A.isPlaying && engine.isPlaying);
        Assert.InRange(engine.pitch, 1f, 2f);
        Lose();
        scene.Run(100);
        Assert.False(scene.globalGame.A.isPlaying || engine.isPlaying);
        GameObject.Find("GlobalGame1").GetComponent<Sound>().snd = false;
        scene.Run(1);
        // Turning off the Sound component's snd mutes everything through AudioListener.volume.
        Assert.Equal(0f, AudioListener.volume);
    }

    [Fact]
    public void MusicFadesWhereTheSceneHasOnlyTheMenuCanvas()
    {
        // A scene whose only canvas is the menu's, with the music still playing.
        scene.ui.gameObject.name = "Canvas";
        scene.globalGame.A.Play();
        scene.Run(100);
        Assert.False(scene.globalGame.A.isPlaying);
    }

    [Fact]
    public void ProgressIsThereAtTheNextStart()
    {
        Play();
        scene.Run(100);
        scene.ui.mon = 3;
        int mission = scene.missions.num;
        Lose();
        int best = scene.game.score;
        var next = new Scene();
        next.Run(1);
        // A second Scene, made without wiping PlayerPrefs, reads back the best score, the banked
        // coins, the mission and the loss count col, now 1.
        Assert.Equal(best, next.globalGame.BestScore);
        Assert.Equal(3, next.globalGame.money);
        Assert.Equal(mission, next.missions.num);
        Assert.Equal(1, next.game.col);
    }
}
