/*
 * Exercises a running round: health cells and death, bonuses chosen before the round, firing and
 * reloading, scoring streaks, pickups, movement, zombie chase and damage, bullet kills and the
 * spawners' pacing. StartRound turns the spawners off, so zombies appear only when Bring
 * instantiates the spawner's zombie prefab or a test turns a spawner back on. Damage comes from
 * MinusHP calls. Timing checks bracket each expected moment between two Play.Run calls, so the
 * allowed windows are only a few tenths of a second wide.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RoundTests : SceneTest
{
    [Fact]
    public void CellsEmptyFromTheOutsideAndTheLastEndsTheRound()
    {
        PlayerResources resources = StartRound();
        PlayerBehavior player = resources.GetComponent<PlayerBehavior>();
        // Four hits empty one cell. The last cell, HP_3, shows the empty sprite while HP_2 stays
        // full, so cells drain from the outside in.
        Hit(resources, 4);
        Assert.Equal(2, (int)resources.hp);
        Assert.Same(resources.hp1_0, Find<Image>("HP_3").overrideSprite);
        Assert.Same(resources.hp1_4, Find<Image>("HP_2").overrideSprite);

        // After 11 hits, the truncated hp is still 1 and the player lives. The twelfth hit ends
        // the round.
        Hit(resources, 7);
        Assert.Equal(1, (int)resources.hp);
        Assert.True(player.Live);
        Hit(resources, 1);
        Assert.Equal(0, (int)resources.hp);
        Assert.False(player.Live);
    }

    [Fact]
    public void DevelopersBonTakesNoDamage()
    {
        // Under this bonus, 20 hits leave all three cells and the player untouched.
        AllManager.SetBonus("DevelopersBon");
        PlayerResources resources = StartRound();
        Hit(resources, 20);
        Assert.Equal(3, (int)resources.hp);
        Assert.True(resources.GetComponent<PlayerBehavior>().Live);
    }

    [Fact]
    public void HealingIntoTheExtraCellCountsFourCellsToTheEnd()
    {
        // The PlusHp charge is spent at round start. Healing after 5 hits brings hp to 4, and 15
        // more hits then empty everything down to HP_1.
        PlayerPrefs.SetInt("PlusHpNum", 1);
        AllManager.SetBonus("PlusHp");
        PlayerResources resources = StartRound();
        Assert.Equal(0, PlayerPrefs.GetInt("PlusHpNum"));
        Hit(resources, 5);
        resources.PlusHP();
        Assert.Equal(4, (int)resources.hp);

        Hit(resources, 15);
        Assert.Equal(0, (int)resources.hp);
        Assert.Same(resources.hp1_0, Find<Image>("HP_1").overrideSprite);
    }

    [Theory]
    [InlineData("None", 5, 3)]
    [InlineData("TwoAmmo", 7, 3)]
    [InlineData("PlusTwoPacksAmmo", 5, 5)]
    public void TheRoundBonusSetsTheMagazineAndPacksAndSpendsACharge(string bonus, int shots, int packs)
    {
        PlayerPrefs.SetInt(bonus + "Num", 1);
        AllManager.SetBonus(bonus);
        PlayerResources resources = StartRound();
        for (int i = 1; i < shots; i++)
        {
            Play.Press("Fire");
        }
        Assert.True(resources.IsAmmo());
        Play.Press("Fire");
        Assert.False(resources.IsAmmo());
        Assert.Equal(packs, resources.GetCurrentPacks());
        Assert.Equal(bonus == "None" ? 1 : 0, PlayerPrefs.GetInt(bonus + "Num"));
    }

    [Fact]
    public void FireShootsOnlyWithAmmoAndAnEmptyMagazineReloadsFromAPack()
    {
        PlayerResources resources = StartRound();
        // The topmost ammo icon, Ammo_5, goes first.
        Play.Press("Fire");
        Play.Step();
        Assert.Null(GameObject.Find("Ammo_5"));
        Assert.NotNull(GameObject.Find("Ammo_4"));
        // Only 5 of the 6 presses fire. The press on an empty magazine makes no bullet.
        for (int i = 0; i < 5; i++)
        {
            Play.Press("Fire");
        }
        Assert.Equal(5, GameObject.FindGameObjectsWithTag("Bullet").Length);

        // The reload finishes between 2.9 s and 3.1 s and takes a pack, 3 to 2, which also shows
        // in the text.
        Play.Run(2.9f);
        Assert.False(resources.IsAmmo());
        Play.Run(0.2f);
        Assert.True(resources.IsAmmo());
        Assert.Equal(2, resources.GetCurrentPacks());
        Assert.Equal("2", TextOf("AmmoPackText"));
    }

    [Fact]
    public void WithNoPacksTheMagazineStaysEmptyUntilAPackIsPickedUp()
    {
        PlayerResources resources = StartRound();
        // Five starting rounds plus 3 packs make four magazines, each fired and then given 3.1 s
        // to reload.
        for (int magazine = 0; magazine < 4; magazine++)
        {
            for (int i = 0; i < 5; i++)
            {
                Play.Press("Fire");
            }
            Play.Run(3.1f);
        }
        Assert.False(resources.IsAmmo());
        Assert.Equal(0, resources.GetCurrentPacks());

        // A picked-up ammo bonus adds a pack, and the empty magazine reloads from it within 3.1 s.
        Bring(ZombiePrefab().ammoBonus, resources.transform.position);
        Play.Step();
        Assert.Equal(1, resources.GetCurrentPacks());
        Play.Run(3.1f);
        Assert.True(resources.IsAmmo());
        Assert.Equal(0, resources.GetCurrentPacks());
    }

    [Fact]
    public void KillsScoreTenTimesAMultiplierThatFallsBackAbout4sAfterTheLast()
    {
        PlayerResources resources = StartRound();
        // The multiplier climbs 1, 2, 3, 4 and then holds at 4, so five kills score 10 ×
        // (1+2+3+4+4) = 140.
        for (int i = 0; i < 5; i++)
        {
            resources.PlusScore();
        }
        Assert.Equal("140", TextOf("ScoreText"));
        Assert.Equal("4", TextOf("MultiplierText"));

        // The multiplier falls back to 1 between 3.8 s and 4.2 s after the last kill.
        Play.Run(3.8f);
        Assert.Equal("4", TextOf("MultiplierText"));
        Play.Run(0.4f);
        Assert.Equal("1", TextOf("MultiplierText"));
        Assert.Equal(4, resources.GetMaxStreak());
    }

    [Fact]
    public void TouchedBonusesReachHpPacksAndCoinsAndAreRemoved()
    {
        PlayerPrefs.SetInt("DoubleCoinsNum", 1);
        AllManager.SetBonus("DoubleCoins");
        PlayerResources resources = StartRound();
        Hit(resources, 2);
        EnemyBehavior enemy = ZombiePrefab();
        foreach (GameObject bonus in new[] { enemy.hpBonus, enemy.ammoBonus, enemy.coinBonus })
        {
            // Each bonus is placed one unit above the player. The hp bonus refills HP_3 after 2
            // hits, the ammo bonus takes packs from 3 to 4, and under DoubleCoins the coin pays
            // 10.
            Bring(bonus, resources.transform.position + Vector3.up);
        }
        Play.Step();
        Assert.Same(resources.hp1_4, Find<Image>("HP_3").overrideSprite);
        Assert.Equal(4, resources.GetCurrentPacks());
        Assert.Equal(10, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("10", TextOf("CoinsText"));
        foreach (string tag in new[] { "HpBonus", "AmmoBonus", "CoinBonus" })
        {
            Assert.Empty(GameObject.FindGameObjectsWithTag(tag));
        }
    }

    [Fact]
    public void RunMakesTheJoystickMoveFasterAndRoundTurnsThePlayerBack()
    {
        Transform player = StartRound().transform;
        Joystick joystick = Object.FindObjectOfType<Joystick>();
        // Full right input moves the player 4 units in the first second. With Run on, the player
        // moves 7 more, reaching x = 11.
        joystick.OnPointerDown(Play.Pointer(250, 150));
        Play.Run(1);
        Assert.Equal(4, player.position.x, 3);
        Play.Press("Run");
        Play.Run(1);
        Assert.Equal(11, player.position.x, 3);

        joystick.OnPointerUp(Play.Pointer(250, 150));
        // Round turns the player from facing +x to facing -x.
        Play.Press("Round");
        Assert.Equal(-1, player.forward.x, 3);
    }

    [Fact]
    public void AZombieChasesThePlayerAndHitsOncePerCooldown()
    {
        PlayerResources resources = StartRound();
        // Starting 10 units away, the zombie covers 3.1 to 3.2 units in one second.
        GameObject zombie = Bring(ZombiePrefab().gameObject, new Vector3(10, 0, 0));
        Play.Run(1);
        Assert.InRange(zombie.transform.position.x, 6.8f, 6.9f);

        Image cell = Find<Image>("HP_3");
        // The first hit lands within 5 s. The next one comes between 2.4 s and 2.6 s later.
        Assert.True(Play.Until(() => cell.overrideSprite == resources.hp1_3, 5));
        Play.Run(2.4f);
        Assert.Same(resources.hp1_3, cell.overrideSprite);
        Play.Run(0.2f);
        Assert.Same(resources.hp1_2, cell.overrideSprite);
    }

    [Fact]
    public void AZombieIsSlowerInTheBulbsLight()
    {
        StartRound();
        // Coming in along z, the zombie covers only 2.1 to 2.2 units in one second. The test name
        // puts this slower pace down to the bulb's light.
        GameObject zombie = Bring(ZombiePrefab().gameObject, new Vector3(0, 0, 10));
        Play.Run(1);
        Assert.InRange(zombie.transform.position.z, 7.8f, 7.9f);
    }

    [Theory]
    [InlineData("None", 20)]
    [InlineData("DoubleDamage", 10)]
    public void BulletsKillAZombieThatScoresSpeedsTheSpawnersDropsAndGoes(string bonus, int hits)
    {
        PlayerPrefs.SetInt(bonus + "Num", 1);
        AllManager.SetBonus(bonus);
        PlayerResources resources = StartRound();
        GameObject zombie = Bring(ZombiePrefab().gameObject, new Vector3(0, 0, 30));
        Play.Step();
        for (int i = 1; i < hits; i++)
        {
            zombie.SendMessage("OnCollisionEnter", new Collision(new GameObject("Bullet") { tag = "Bullet" }));
        }
        Play.Step();
        Assert.Equal(0, resources.GetZombies());

        zombie.SendMessage("OnCollisionEnter", new Collision(new GameObject("Bullet") { tag = "Bullet" }));
        // Every bullet object that touched the zombie has been removed.
        Assert.Empty(GameObject.FindGameObjectsWithTag("Bullet"));
        // The drop draw is fixed at 24, which yields one hp bonus and no ammo bonus.
        NextDraw(0, 500, 24);
        Play.Step();
        Assert.Equal("10", TextOf("ScoreText"));
        // The kill scores 10 and leaves each spawner's RANDOM_VALUE at 490.
        Assert.All(Object.FindObjectOfType<GameManager>().spawnersEnemy, s => Assert.Equal(490, s.RANDOM_VALUE));
        Assert.Single(GameObject.FindGameObjectsWithTag("HpBonus"));
        Assert.Empty(GameObject.FindGameObjectsWithTag("AmmoBonus"));

        // The body stays until between 13.8 s and 14.1 s after the kill.
        Play.Run(13.8f);
        Assert.Single(GameObject.FindGameObjectsWithTag("Enemy"));
        Play.Run(0.3f);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
    }

    [Fact]
    public void SpawnersSpawnWhileTheRoundRunsOnceIn_RANDOM_VALUE_Frames()
    {
        // No enemies appear before a round starts, even with the spawners on.
        Play.Run(1);
        Assert.Empty(GameObject.FindGameObjectsWithTag("Enemy"));
        StartRound();
        Spawner spawner = Object.FindObjectOfType<GameManager>().spawnersEnemy[0];
        // With RANDOM_VALUE 1, the spawner fires on every chance it gets: 0.1 s produces 5
        // zombies, the first at z ≈ 15.
        spawner.RANDOM_VALUE = 1;
        spawner.enabled = true;
        Play.Run(0.1f);
        GameObject[] zombies = GameObject.FindGameObjectsWithTag("Enemy");
        Assert.Equal(5, zombies.Length);
        Assert.Equal(15, zombies[0].transform.position.z, 0);
    }

    [Fact]
    public void TheSpawnerValueDropsOnlyWhileAboveTheFloor()
    {
        StartRound();
        GameManager gameManager = Object.FindObjectOfType<GameManager>();
        // 455 is above the floor of 450, so it drops by the full 10 to 445, ending below the
        // floor. 450 itself is not above the floor and stays.
        gameManager.spawnersEnemy[0].RANDOM_VALUE = 455;
        gameManager.spawnersEnemy[1].RANDOM_VALUE = 450;
        gameManager.ChangeSpawnerValue(10);
        Assert.Equal(445, gameManager.spawnersEnemy[0].RANDOM_VALUE);
        Assert.Equal(450, gameManager.spawnersEnemy[1].RANDOM_VALUE);
    }
}
