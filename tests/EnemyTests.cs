/*
 * Drives the example scene through input lines and frame steps, then checks enemy states, the
 * player's hit counters, score, streak and kill totals, sprite frame sequences and tween ends.
 * Most tests call Only to keep one enemy on the stage with no new ones coming, and Seen records
 * each change frame by frame over a set time.
 */
using System.Linq;
using System.Threading.Tasks;
using StandIn;
using UnityEngine;
using Xunit;
using static EnemyController.STATE;

namespace Game.Tests
{
	// Firing, hits, kills, spawning, the enemies' own life and the grenade.
	public class EnemyTests : GameTest
	{
		[Fact]
		public void TheHandPlaysItsShotFramesAndDropsAShellAndAMissHitsNothing()
		{
			Start();
			EnemyController e = Only(0);
			Do("fire");
			// Firing without aiming drops one shell under the hand's bullet spawn, and with only
			// enemy 0 shown it counts no hit.
			Assert.Equal(1, s.hand.bulletSpawn.childCount);
			Assert.Equal(new[] { "hand_shoot1", "hand_shoot2", "hand_idle" }, Seen(() => s.hand.GetComponent<UISprite>().spriteName, 0.2f));
			Assert.Equal(IDLE, e.enemyState);
			Assert.Equal(0, s.player.bodyShootCount + s.player.headShootCount + s.player.footShootCount);
			Assert.Equal(0, s.player.continousShot);
			Host.Run(2f);
			Assert.Equal(0, s.hand.bulletSpawn.childCount);
		}

		[Fact]
		public void AHeadShotDoublesTheDamageAndTheKillIsCreditedOnce()
		{
			Start();
			EnemyController e = Only(2);
			// The tap at 640 410 aims the zoom, so the shot lands on enemy 2's head and kills it
			// at once, where a body shot in the next test leaves it standing.
			Do("press 640 410", "release", "fire");
			Assert.Equal(DEAD, e.enemyState);
			Assert.Equal(1, s.player.headShootCount);
			Assert.Equal(1, Constant.getTotalHeadShotCount());
			Assert.Equal("headshoot", s.shootText.GetComponent<UISprite>().spriteName);
			Assert.True(s.blood.gameObject.activeSelf);
			Assert.Equal(1, s.player.continousShot);

			// A second shot at the dead enemy counts as a miss: the streak falls to 0 and the kill
			// is not credited again.
			Do("fire");
			Assert.Equal(30, s.player.score);
			Assert.Equal(1, s.player.totalStageKill);
			Assert.Equal(1, Constant.getKillCount());
			Assert.Equal(0, s.player.continousShot);
			Host.Run(0.3f);
			Assert.False(s.blood.gameObject.activeSelf);
		}

		[Fact]
		public void BodyAndFootHitsCountAndTheStreakGrowsOnHits()
		{
			Start();
			EnemyController e = Only(2);
			Do("fire");
			Assert.Equal(1, s.player.bodyShootCount);
			Assert.Equal(IDLE, e.enemyState);
			Do("press 640 300", "release", "fire");
			Assert.Equal(1, s.player.footShootCount);
			Assert.Equal(DEAD, e.enemyState);
			Assert.Equal(10, s.player.score);
			Assert.Equal(2, s.player.continousShot);
			Assert.Equal("1 hits", s.streakText.GetComponent<UILabel>().text);
		}

		/// <summary>
		/// xUnit applies Timeout only to async tests, hence the async signature and the Host.Run
		/// wrapped in Task.Run.
		/// </summary>
		[Fact(Timeout = 10000)]
		public async Task EnemiesAppearUpToTheMaximumOrAllTheGroupHolds()
		{
			Start();
			Assert.Single(s.enemies, e => e.gameObject.activeSelf);
			foreach (EnemyController e in s.enemies) e.timeToShoot = 1000;
			// With timeToShoot at 1000 no enemy fires during the 20 seconds; the default maximum
			// allows 3 active, and raising it to 6 yields only 5.
			Host.Run(20);
			Assert.Equal(3, s.enemies.Count(e => e.gameObject.activeSelf));
			s.generator.maxEnemyCount = 6;
			await Task.Run(() => Host.Run(20));
			Assert.Equal(5, s.enemies.Count(e => e.gameObject.activeSelf));
		}

		[Fact]
		public void AnEnemyShootsThePlayerAfterItsTime()
		{
			Start();
			EnemyController e = Only(0, 5);
			Assert.Equal(new[] { IDLE, SHOOT, IDLE }, Seen(() => e.enemyState, 7.1f));
			// One enemy shot takes 100 from the starting 5000.
			Assert.Equal(4900f, s.player.health);
		}

		[Fact]
		public void EnemySixMovesBetweenShots()
		{
			Start();
			EnemyController e = Only(3, 5);
			Assert.Equal(new[] { IDLE, SHOOT, IDLE, MOVING, IDLE }, Seen(() => e.enemyState, 14.2f));
			Assert.Equal(1.05f, e.transform.localScale.x, 3);
		}

		[Fact]
		public void ADeadEnemyPlaysItsDeadFramesThenFadesAndLeaves()
		{
			Start();
			EnemyController e = Only(2);
			// A hit of 1000 kills enemy 2 at once; the sprite steps through three dead frames in
			// 0.5 seconds, then the alpha tween fades it out.
			e.takeHit(1000, 5);
			Assert.Equal(new[] { "Enemy3_idle", "Enemy3_dead1", "Enemy3_dead2", "Enemy3_dead3" },
				Seen(() => e.GetComponent<UISprite>().spriteName, 0.5f));
			Assert.True(e.GetComponent<TweenAlpha>().enabled);
			Host.Run(1.1f);
			Assert.Equal(0f, e.GetComponent<TweenAlpha>().value);
			Assert.False(e.gameObject.activeSelf);
		}

		[Fact]
		public void AppearScalesHealthAndAttackByTheSavedSection()
		{
			Constant.setLastSelectedSection(4);
			Start();
			EnemyController e = s.enemies[0];
			// appear runs twice, so 480 and 120 must hold after a repeated appearance as well.
			e.appear();
			e.appear();
			Assert.Equal(480f, e.maxhealth, 3);
			Assert.Equal(120f, e.attack, 3);
		}

		[Fact]
		public void AGrenadeKillsEveryVisibleEnemyAndItsExplosionIsGoneAfterHalfASecond()
		{
			Start();
			Only(0);
			s.enemies[4].appear();
			// Enemy 1 is shot dead first; the grenade must not credit its kill again.
			Do("press 160 410", "release", "fire", "grenade");
			Host.Run(1.05f);
			Assert.Equal(DEAD, s.enemies[0].enemyState);
			Assert.Equal(DEAD, s.enemies[4].enemyState);
			Assert.Equal(2, s.player.totalStageKill);
			Assert.Contains(s.stage.transform.Cast<Transform>(), t => t.name == "Explosion");
			Host.Run(0.5f);
			Assert.DoesNotContain(s.stage.transform.Cast<Transform>(), t => t.name == "Explosion");
		}
	}
}
