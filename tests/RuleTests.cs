/*
 * Checks the numbers the job tests rest on, through the same typed commands: purchase limits and
 * the sell refund, turret range and fire rates, the gun's fire rate, reload and switch lock, kill
 * pay and the reload on the last life.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The rules the jobs rest on: money, turret targeting and fire, the gun's timing, enemies.
/// </summary>
public class RuleTests
{
    [Fact]
    public void TooLittleMoneyBuysNothingSellingRefundsHalfTheCurrentCost()
    {
        Game.Level(1);
        Game.Play("key Alpha3", "look -9 0", "key Mouse0");
        // At difficulty 1 the first turret costs 225 of 450, the next 225 + 38 = 263.
        Assert.Equal(450 - 225, EconomyManager.instance.money);
        Assert.Equal(225 + 38, BuildTool.instance.turretCost);
        // The plot 45 degrees right is refused since 225 is below 263.
        Game.Play("look 18 0", "key Mouse0");
        Assert.Equal(225, EconomyManager.instance.money);
        Assert.Single(Game.All<TurretScript>());
        EconomyManager.instance.money = 1000;
        Game.Play("key Mouse0");
        Assert.Equal(1000 - 263, EconomyManager.instance.money);
        Assert.Equal(225 + 2 * 38, BuildTool.instance.turretCost);
        Game.Play("key Mouse1");
        // Selling refunds 301 / 2 = 150 in integer division; the cost falls back to 263.
        Assert.Equal(737 + 301 / 2, EconomyManager.instance.money);
        Assert.Equal(263, BuildTool.instance.turretCost);
        EconomyManager.instance.money = 10;
        // With only 10, the shop item is not bought and all seven remain.
        Game.Play("look 18 0", "key E");
        Assert.Equal(10, EconomyManager.instance.money);
        Assert.Equal(7, Game.All<ShopItem>().Length);
    }

    [Fact]
    public void TurretsKeepToTheirRangeTakeTheForcedTargetAndFireByType()
    {
        Game.Level();
        EconomyManager.instance.money = 1000;
        Game.Play("key Alpha3", "look -9 0", "key Mouse0");
        TurretScript turret = Game.All<TurretScript>()[0];
        turret.shootSpeed = 0.6f;
        Game.Until(() => turret.target != null);
        // With maxRange 1 the target is dropped and the turret faces +z again; minRange 49 leaves
        // none in range either.
        turret.maxRange = 1f;
        Game.Play("wait 3");
        Assert.Null(turret.target);
        Assert.True(turret.transform.forward.z > 0.9f);
        turret.maxRange = 50f;
        turret.minRange = 49f;
        Game.Play("wait 0.5");
        Assert.Null(turret.target);
        turret.minRange = 2f;
        Game.Play("key Alpha1", "look -9 0", "key Mouse0", "wait 0.5");
        Assert.Equal(GameObject.Find("Cube").transform, turret.target);
        // At shootSpeed 0.6, 4.8 seconds allow 8 shots, hence 6 to 9; each purchase raises the
        // count.
        Assert.InRange(Game.Count(Game.Watch(4.8f), "play Blast"), 6, 9);
        Game.Play("look 51 0", "key E");
        Assert.InRange(Game.Count(Game.Watch(4.8f), "play Blast"), 10, 15);
        Game.Play("look 3 0", "key E");
        Assert.InRange(Game.Count(Game.Watch(4.8f), "play Blast"), 18, 28);
    }

    [Fact]
    public void GunWaitsForItsFireRateAndReloads()
    {
        Game.Level();
        // The shot 0.3 seconds after the first is too soon, so only one round goes.
        Game.Play("key Alpha4", "wait 0.6", "key Mouse0", "wait 0.3", "key Mouse0");
        Assert.Equal(14f, shoot_reload.instance.bulletsInMag);
        // Reloading blocks switching until the magazine refills.
        Game.Play("wait 0.5", "key R", "key Alpha1");
        Assert.False(GameManager.instance.canSwitch);
        Assert.Equal(3, GameManager.instance.selectedWeapon);
        Game.Play("wait 3.5");
        Assert.Equal(15f, shoot_reload.instance.bulletsInMag);
        Assert.True(GameManager.instance.canSwitch);
        shoot_reload.instance.bulletsInMag = 1;
        // Firing the last round starts a reload by itself, heard between 1.3 and 1.6 seconds
        // later.
        Game.Play("key Mouse0");
        Assert.DoesNotContain("play Reload", Game.Play("wait 1.3"));
        Assert.Contains("play Reload", Game.Play("wait 0.3"));
        Game.Play("wait 2");
        Assert.Equal(15f, shoot_reload.instance.bulletsInMag);
        Assert.Equal(1f, shoot_reload.instance.reloadTimeDelay);
        shoot_reload.instance.fullAuto = true;
        // Seventy frames of full auto spend three rounds.
        Game.Play("key Mouse0 70");
        Assert.Equal(12f, shoot_reload.instance.bulletsInMag);
    }

    [Fact]
    public void AKillPaysOnceAndTheLastLifeReloadsTheLevel()
    {
        Game.Level();
        Game.Play("key Alpha4");
        Game.Until(() => Game.All<Enemy>().Any(e => e.transform.position.x > -0.5f));
        // One 20-damage shot kills at 15 health; the kill pays 25, 300 to 325.
        Game.All<Enemy>()[0].health = 15f;
        Game.Play("key Mouse0", "wait 1");
        Assert.Equal(325, EconomyManager.instance.money);
        Assert.Single(Game.All<Enemy>());
        EconomyManager.instance.lives = 1;
        // Losing the last life reloads scene 2 with 15 lives.
        Assert.Contains("scene 2", Game.Until(() => EconomyManager.instance.lives == 15, 15f));
    }
}
