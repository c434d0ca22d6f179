/*
 * Checks the game's rules on top of the SceneTest setup: when health falls and returns and which
 * smoke shows, steering off the road, the choice of the next road segment and of trampolines, when
 * the bomb timer holds, saving the best score, ads and the rate prompt by loss counts, mission
 * targets and pay, zombie kill counting, and which oil slick side the car's offset sets.
 */
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
    [Fact]
    public void HealthDropsOnlyPast100ComesBackAbove60AndSmokes()
    {
        scene.car.InputZ = 0;
        scene.car.HP = 100f;
        // Not accelerating, HP at 100 stays put.
        scene.Run(60);
        Assert.Equal(100f, scene.car.HP);
        scene.car.InputZ = 1;
        // Accelerating for 250 frames brings it back above 100.
        scene.Run(250);
        Assert.True(scene.car.HP > 100f);
        // A sudden drop of 90 in forward speed costs no HP, and at 150 HP the grey smoke shows.
        scene.papa.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, scene.car.spz - 90f);
        scene.car.HP = 150f;
        scene.Run(12);
        Assert.True(scene.car.grey && !scene.car.black && scene.car.HP >= 150f);
        Assert.True(scene.car.gr.GetComponent<ParticleSystem>().isPlaying);
        // At 70 HP black smoke replaces grey.
        scene.car.HP = 70f;
        scene.Run(1);
        Assert.True(scene.car.black && !scene.car.grey);
        Assert.True(scene.car.bl.GetComponent<ParticleSystem>().isPlaying);
    }

    [Fact]
    public void NoSteeringOffTheRoad()
    {
        // At y -3 the car is off the road, and steering input and sideways velocity stay 0.
        Car.position = new Vector3(-11f, -3f, 0f);
        scene.ui.Right(true);
        scene.Run(1);
        Assert.Equal(0, scene.car.InputX);
        Assert.Equal(0f, scene.papa.GetComponent<Rigidbody>().velocity.x);
    }

    [Fact]
    public void NextSegmentIsNoneOfTheLastThreeAndTrampolinesComeEveryTwoOrThree()
    {
        // A fixed seed makes the segment sequence repeat from run to run.
        Random.InitState(7);
        System.Array.Fill(scene.game.Ground, scene.segment);
        Ground last = GameObject.Find("Ground 0").GetComponent<Ground>();
        last.frst = true;
        int lastTrump = -1;
        for (int i = 0; i < 30; i++)
        {
            // Being 251 into the last segment builds the next; renaming it seen keeps the next
            // Find on the newest piece.
            Put(-11f, last.transform.position.z + 251f);
            scene.Run(1);
            GameObject made = GameObject.Find("Ground A(Clone)") ?? GameObject.Find("Ground T(Clone)");
            if (made.name == "Ground T(Clone)")
            {
                if (lastTrump >= 0) Assert.InRange(i - lastTrump, 2, 3);
                lastTrump = i;
            }
            made.name = "seen";
            Ground next = made.GetComponent<Ground>();
            // num holds the last three choices, newest first: the new choice is none of them, and
            // the rest shift down by one.
            Assert.DoesNotContain(next.num[0], last.num);
            Assert.Equal(new[] { last.num[0], last.num[1] }, new[] { next.num[1], next.num[2] });
            last = next;
        }
        // With gaps of 2 or 3, a trampoline after the 21st segment shows they keep coming to the
        // end.
        Assert.True(lastTrump > 20);
    }

    [Fact]
    public void BombTimerIsHeldUnderX2AndOffTheRoad()
    {
        Play();
        // With x2 on, the timer f holds.
        scene.globalGame.x2 = true;
        scene.globalGame.f = 6f;
        float f = scene.game.f;
        scene.Run(10);
        Assert.Equal(f, scene.game.f);
        scene.globalGame.x2 = false;
        // Off the road the timer holds as well; within 10 more frames it runs again.
        Car.position = new Vector3(-11f, -3f, 0f);
        scene.Run(1);
        Assert.Equal(f, scene.game.f);
        scene.Run(10);
        Assert.True(scene.game.f < f);
    }

    [Fact]
    public void BestScoreIsSavedOnlyWhenBeaten()
    {
        // An unbeaten best of 10000 writes nothing, so the saved key reads its default 0 while the
        // screen shows 10000.
        scene.globalGame.BestScore = 10000;
        Play();
        Lose();
        Assert.Equal(0, PlayerPrefs.GetInt("BestScore"));
        Assert.Equal("Best 10000m", scene.ui.ImBest.text);
    }

    [Theory]
    [InlineData(3, 0, 0, true, false, 0, 1)]
    [InlineData(0, 10, 0, false, true, 1, 0)]
    [InlineData(0, 10, 1, false, false, 1, 11)]
    [InlineData(3, 10, 0, true, false, 0, 7)]
    public void InterstitialEveryFourthLossAndRatePromptAfterEleven(int col, int col1, int rated, bool ad, bool rate, int colAfter, int col1After)
    {
        // col counts losses: at 3, this loss shows an interstitial and resets it to 0, otherwise
        // it rises by one. col1 at 10 becomes 11 and brings the rate prompt, resetting to 0,
        // unless Rate is 1, which keeps 11; when the ad shows, no prompt comes and col1 is saved
        // as 7.
        PlayerPrefs.SetInt("Rate", rated);
        scene.game.col = col;
        scene.game.col1 = col1;
        Play();
        Lose();
        Assert.Equal(ad, output.ToString().Contains("ad interstitial shown"));
        Assert.Equal(rate, scene.ui.rat.activeSelf);
        Assert.Equal(colAfter, PlayerPrefs.GetInt("col"));
        Assert.Equal(col1After, PlayerPrefs.GetInt("col1"));
    }

    [Theory]
    [InlineData(1, 2, 60, 15)]
    [InlineData(2, 1, 30, 20)]
    [InlineData(3, 1, 30, 20)]
    [InlineData(4, 3, 8, 25)]
    [InlineData(5, 2, 450, 20)]
    [InlineData(6, 3, 5, 25)]
    public void MissionTargetComesFromItsLevelAndPaysOnce(int num, int level, int target, int pay)
    {
        // A mission's level is kept under its number written twice, such as "55".
        string key = num.ToString() + num;
        PlayerPrefs.SetInt(key, level);
        scene.missions.num = num;
        Play();
        // From the rows: mission 1 at level 2 needs 60 kills and pays 15, and mission 5 at level 2
        // needs 450m and pays 20.
        Assert.Equal(target, scene.missions.col);
        scene.Run(1);
        // Nothing is paid before the target is met.
        Assert.Equal(0, scene.globalGame.money);
        switch (num)
        {
            case 1: scene.globalGame.zomb = target; break;
            case 2: PlayerPrefs.SetInt("plant1", target); break;
            case 3: PlayerPrefs.SetInt("bash", target); break;
            case 4: PlayerPrefs.SetInt("bar", target); break;
            // Distance is z over 15, so 450m needs z 6750.
            case 5: Put(-11f, target * 15f); break;
            case 6: PlayerPrefs.SetInt("heart", target); break;
        }
        scene.Run(10);
        Assert.Equal(pay, scene.globalGame.money);
        Assert.Equal(level + 1, PlayerPrefs.GetInt(key));
    }

    [Fact]
    public void ZombiesCountDoubleUnderX2AndNotWhenABombHitsThem()
    {
        Play();
        // At x 40 the zombie is off the car's lane, so only the bomb reaches it; ragdolled by the
        // bomb, it adds no kill.
        Road(r => Scene.Thing<ZombieSpawner>(r, 40f, 150f, 0f));
        scene.Run(2);
        Zombie zombie = GameObject.Find("Zombie(Clone)").GetComponent<Zombie>();
        UnityEngine.Object.Instantiate(scene.bombPrefab, zombie.transform.position + new Vector3(0f, 9f, 3f), Quaternion.identity).SetActive(true);
        scene.Run(2);
        Assert.False(zombie.ragdollParts[0].GetComponent<Rigidbody>().isKinematic);
        Assert.Equal(0, scene.globalGame.zomb);
        scene.globalGame.x2 = true;
        // With x2 on, a zombie hit in the car's lane counts 2.
        scene.globalGame.f = 60f;
        Road(r => Scene.Thing<ZombieSpawner>(r, -11f, 30f, 0f));
        Assert.True(RunUntil(() => scene.globalGame.zomb > 0));
        Assert.Equal(2, scene.globalGame.zomb);
    }

    [Fact]
    public void ZombieIsRemoved130BehindTheCar()
    {
        Road(r => Scene.Thing<ZombieSpawner>(r, 40f, 150f, 0f));
        scene.Run(2);
        GameObject zombie = GameObject.Find("Zombie(Clone)");
        // The car 131 past the zombie removes it.
        Put(-11f, zombie.transform.position.z + 131f);
        scene.Run(1);
        Assert.False(zombie);
    }

    [Theory]
    [InlineData(2f, true, true)]
    [InlineData(5f, false, true)]
    [InlineData(-5f, true, false)]
    public void OilSlickSidesFollowTheCarsOffset(float offset, bool right, bool left)
    {
        // InputZ 0 keeps the car on the slick, which is 20 wide at x -11: an offset of 2 sets both
        // sides, 5 only right and -5 only left.
        scene.car.InputZ = 0;
        Road(r => Scene.Thing<OilSlick>(r, -11f, 0f, 10f)).GetComponent<BoxCollider>().size.x = 20f;
        Put(-11f + offset, 0f);
        scene.Run(2);
        Assert.Equal(right, scene.car.rt);
        Assert.Equal(left, scene.car.lf);
    }
}
