// The Play scene's combat jobs: shooting, bullets, zombie waves, zombies and barricades.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CombatTests : SceneTest {
	static GameObject[] Tagged(string tag) {
		return GameObject.FindGameObjectsWithTag(tag);
	}

	/// <summary>The armed player, the barricades and one zombie far to the left, on night 1.</summary>
	static GameObject ZombieTarget() {
		Game_Stats.Night = 1;
		SturdyBarricades();
		Armed();
		Barricades(6f);
		// At x -20 the zombie starts far from the player. The frame after gives its scripts Awake
		// and Start.
		GameObject zombie = Object.Instantiate(ZombiePrefab(), new Vector3(-20f, 0f, 0f), Quaternion.identity);
		EngineHost.Frame();
		return zombie;
	}

	static Player_Patron_Damage Fire() {
		Input.mousePosition = new Vector3(1000f, 360f, 0f);
		Input.PressMouse();
		EngineHost.Frame();
		// Releasing and running one more frame lets the next Fire begin with a fresh press.
		Input.ReleaseMouse();
		EngineHost.Frame();
		return Tagged("Bullet").Last().GetComponent<Player_Patron_Damage>();
	}

	[Fact]
	public void ShootingSpendsRoundsTowardThePointerAndReloadsAnEmptyMagazine() {
		Game_Stats.is_FN = true;
		Game_Stats.is_FN_Level = 1;
		Play_Ammunity ammunity = Armed();
		Text hud = ammunity.Ammunity.GetComponent<Text>();
		Image bar = ammunity.Bar.GetComponent<Image>();
		EngineHost.Frame();
		Player_Attack attack = GameObject.FindWithTag("Player").GetComponent<Player_Attack>();
		AudioSource sound = attack.GetComponent<AudioSource>();
		// The test expects these FN level 1 figures: a 12-round magazine that is full, a reload
		// figure of 7 and damage 2.
		Assert.Equal(new[] { 12f, 12f, 7f, 2f }, new[] { Game_Stats.Gun_Ammunity, Game_Stats.Gun_cur_Ammunity, Game_Stats.Gun_Reload, Game_Stats.Gun_Damage });
		GameObject held = Tagged("GUN").Single();
		// Instantiate adds the (Clone) suffix, so the held gun is a copy of the FN prefab placed
		// under SetGun.
		Assert.Equal("Weapon_FN(Clone)", held.name);
		Assert.Same(attack.SetGun.transform, held.transform.parent);
		Assert.Equal("12/12", hud.text);

		Input.mousePosition = new Vector3(1000f, 360f, 0f);
		Input.PressMouse();
		// With the pointer to the right, one frame of pressing fires one bullet from (0.9, 2.2),
		// pushed rightward, with a muzzle light, the FN sound and one round spent.
		EngineHost.Frame();
		GameObject bullet = Tagged("Bullet").Single();
		Assert.Equal(0.9f, bullet.transform.position.x, 4);
		Assert.Equal(2.2f, bullet.transform.position.y, 4);
		Assert.True(bullet.GetComponent<Rigidbody2D>().force.x > 0f);
		Assert.Single(Tagged("GunLight"));
		Assert.Equal(new[] { "Sound_FN" }, Played(sound));
		Assert.Equal(11f, Game_Stats.Gun_cur_Ammunity);
		// A second frame with the button still held adds no bullet, because the FN fires once per
		// press.
		EngineHost.Frame();
		Assert.Single(Tagged("Bullet"));
		Assert.Equal("11/12", hud.text);
		// The bar shows rounds left over magazine size: 11 / 12 ≈ 0.9167.
		Assert.Equal(11f / 12f, bar.fillAmount, 4);

		Input.mousePosition = new Vector3(1000f, 700f, 0f);
		EngineHost.Frame();
		// eulerAngles gives degrees from 0 to 360, so a small clockwise turn reads 355 rather than
		// -5.
		Assert.Equal(355f, attack.RotatePoint.transform.eulerAngles.z, 2);
		// With IsNOTAttack set, a press fires nothing and the count stays at 11.
		Game_Stats.IsNOTAttack = true;
		Input.PressMouse();
		EngineHost.Frame();
		Assert.Equal(11f, Game_Stats.Gun_cur_Ammunity);
		Game_Stats.IsNOTAttack = false;

		Game_Stats.is_FN = false;
		Game_Stats.is_Uzi = true;
		Game_Stats.is_Uzi_Level = 1;
		ammunity.RefreshGun();
		// After RefreshGun the Uzi fires while the button is held, which it has been since the
		// IsNOTAttack check. Sixty frames spend 10 of its 20 rounds, with one Uzi sound per shot.
		Assert.True(Game_Stats.DinamicAttack);
		EngineHost.RunFrames(60);
		Assert.Equal(10f, Game_Stats.Gun_cur_Ammunity);
		Assert.Equal(10, Played(sound).Count(c => c == "Sound_Uzi"));

		Input.ReleaseMouse();
		// An empty magazine turns the next press into a reload: the reload sound plays and the HUD
		// shows Reload.
		Game_Stats.Gun_cur_Ammunity = 0;
		Input.PressMouse();
		EngineHost.Frame();
		Input.ReleaseMouse();
		Assert.Equal("Player_isReload", Played(sound).Last());
		Assert.Equal("Reload", hud.text);
		// The bar is at half after 2.5 s with no rounds back yet, and the magazine is full at 20
		// after 5.1 s in all. This fits a reload of about five seconds.
		EngineHost.RunSeconds(2.5f);
		Assert.Equal(0.5f, bar.fillAmount, 1);
		Assert.Equal(0f, Game_Stats.Gun_cur_Ammunity);
		EngineHost.RunSeconds(2.6f);
		Assert.Equal(20f, Game_Stats.Gun_cur_Ammunity);
		Assert.Contains("Player_Reload", Played(sound));
	}

	[Fact]
	public void BulletHitsDamageTheZombieDoubleOnACriticalAndAKillPaysOut() {
		Game_Stats.is_FN = true;
		Game_Stats.is_FN_Level = 1;
		Game_Stats.Parametr_Educate = 2;
		Game_Stats.Money = 5;
		GameObject zombie = ZombieTarget();
		Enemy_Stats stats = zombie.GetComponent<Enemy_Stats>();
		AudioSource enemySound = GameObject.FindWithTag("EnemySound").GetComponent<AudioSource>();
		stats.Health = 10;
		// The zombie's own rewards are read before the kill so the payout can be checked against
		// them.
		int money = stats.Money, spares = stats.Spares;

		Player_Patron_Damage bullet = Fire();
		// SendMessage hands the collider straight to the bullet's trigger handler, with no physics
		// involved.
		bullet.SendMessage("OnTriggerEnter2D", zombie.GetComponent<BoxCollider2D>());
		TextMesh text = Tagged("DamageText").Single().GetComponent<TextMesh>();
		Assert.Equal("2", text.text);
		Assert.Equal(-10f, text.transform.position.z);
		// Health 10 less damage 2 leaves 8. The number floats at z -10, and one blood effect
		// appears.
		Assert.Equal(8, stats.Health);
		Assert.StartsWith("Zombie_Hit", Played(enemySound).Single());
		Assert.Single(Tagged("Blood"));
		// The bullet is gone by the end of the next frame, and a wounded zombie is not counted as
		// dead.
		EngineHost.Frame();
		Assert.False(EngineHost.InScene(bullet.gameObject));
		Assert.Equal(0, Game_Stats.dieZombie);

		// With accuracy 25 the test expects the next hit to be a critical. Double damage, 2 × 2 =
		// 4 shown in red, kills a zombie left at 3 health.
		Game_Stats.Parametr_Accuracy = 25;
		stats.Health = 3;
		Fire().SendMessage("OnTriggerEnter2D", zombie.GetComponent<BoxCollider2D>());
		TextMesh critical = Tagged("DoubleDamageText").Single().GetComponent<TextMesh>();
		Assert.Equal("4", critical.text);
		Assert.Equal(Color.red, critical.color);
		Assert.StartsWith("Zombie_Dead", Played(enemySound).Last());
		Assert.StartsWith("Zombie_Dead_", zombie.GetComponentInChildren<Animator>().playedStates.Last());
		// On death the zombie's stats, movement, attack and collider are all switched off.
		Assert.False(stats.enabled || zombie.GetComponent<Enemy_Move>().enabled || zombie.GetComponent<Enemy_Attack>().enabled
			|| zombie.GetComponent<BoxCollider2D>().enabled);
		// The kill counts once toward the night and once in the total, and money rises from 5 by
		// the zombie's reward.
		Assert.Equal(new[] { 1, 1, 5 + money, spares }, new[] { Game_Stats.dieZombie, Game_Stats.killedZombies, Game_Stats.Money, Game_Stats.Spares });
		Assert.Equal(3f, Game_Stats.Player_cur_XP);
	}

	[Fact]
	public void DsrBulletsPierceFloorHitsBoomAndBulletsTextsAndBloodExpire() {
		Game_Stats.is_DSR = true;
		Game_Stats.is_DSR_Level = 1;
		GameObject zombie = ZombieTarget();
		zombie.GetComponent<Enemy_Stats>().Health = 100;

		Player_Patron_Damage bullet = Fire();
		bullet.SendMessage("OnTriggerEnter2D", zombie.GetComponent<BoxCollider2D>());
		EngineHost.Frame();
		// A DSR bullet is still in the scene a frame after hitting a zombie: it pierces.
		Assert.True(EngineHost.InScene(bullet.gameObject));
		GameObject text = Tagged("DamageText").Single(), blood = Tagged("Blood").Single();
		float y = text.transform.position.y;
		EngineHost.RunSeconds(0.2f);
		// The damage number rises 0.4 in 0.2 s, which is two units a second.
		Assert.Equal(y + 0.4f, text.transform.position.y, 3);
		// Blood lasts between 0.2 and 0.3 s, the text under 0.5 s, and the bullet under a second
		// in all.
		Assert.True(EngineHost.InScene(blood));
		EngineHost.RunSeconds(0.1f);
		Assert.False(EngineHost.InScene(blood));
		EngineHost.RunSeconds(0.2f);
		Assert.False(EngineHost.InScene(text));
		EngineHost.RunSeconds(0.5f);
		Assert.False(EngineHost.InScene(bullet.gameObject));

		bullet = Fire();
		GameObject floor = Obj("Floor", "Floor");
		// Hitting a Floor-tagged object leaves a Boom effect and ends even a DSR bullet by the
		// next frame.
		bullet.SendMessage("OnTriggerEnter2D", floor.AddComponent<BoxCollider2D>());
		Assert.Single(Tagged("Boom"));
		EngineHost.Frame();
		Assert.False(EngineHost.InScene(bullet.gameObject));
	}

	[Fact]
	public void WavesSpawnAZombieEveryDelayUpToLastZombieButWithoutACapInTheFinalWave() {
		Game_Stats.is_FN = true;
		Game_Stats.is_FN_Level = 1;
		Game_Stats.Night = 5;
		// A lastZombie of 3 caps this wave at three zombies.
		Game_Stats.lastZombie = 3;
		SturdyBarricades();
		Armed();
		Barricades(6f);
		Enemy_Create spawner = Add<Enemy_Create>("Spawner");
		spawner.transform.position = new Vector3(-30f, 0f, 0f);
		spawner.Zombies = new[] { ZombiePrefab(), ZombiePrefab() };
		spawner.delayTime = 1f;
		// With delayTime 1 s, no zombie exists at 0.9 s and one exists at 1.1 s. After 6.1 s in
		// all there are still only three.
		EngineHost.RunSeconds(0.9f);
		Assert.Empty(Tagged("Enemy"));
		EngineHost.RunSeconds(0.2f);
		Assert.Single(Tagged("Enemy"));
		EngineHost.RunSeconds(5f);
		GameObject[] zombies = Tagged("Enemy");
		Assert.Equal(3, zombies.Length);
		foreach (GameObject zombie in zombies) {
			Enemy_Stats stats = zombie.GetComponent<Enemy_Stats>();
			// Each spawn sits at y 2.2 whatever the spawner's y, with a head sprite from its
			// Heads, health of 5, 10 or 15, and rewards within the asserted ranges.
			Assert.Equal(2.2f, zombie.transform.position.y);
			Assert.Contains(stats.Head.GetComponent<SpriteRenderer>().sprite, stats.Heads);
			Assert.Contains(stats.Health, new[] { 5, 10, 15 });
			Assert.InRange(stats.Money, 1, 89);
			Assert.InRange(stats.Spares, 1, 19);
		}

		// Setting the static isFinal lifts the cap, so two more seconds bring more than three
		// zombies.
		FinalTimer.isFinal = true;
		EngineHost.RunSeconds(2f);
		Assert.True(Tagged("Enemy").Length > 3);
	}

	[Fact]
	public void ZombiesBreakTheBarricadeOnTheirSideThenHitThePlayerHalfUnderBeer() {
		Game_Stats.is_FN = true;
		Game_Stats.is_FN_Level = 1;
		Game_Stats.Night = 1;
		Game_Stats.Barricade_L_Level = Game_Stats.Barricade_R_Level = 2;
		Game_Stats.Barricade_L_Health = Game_Stats.Barricade_R_Health = 100;
		// Both barricades are at level 2 with 10 of 100 health, so each bar starts at 10 / 100 =
		// 0.1.
		Game_Stats.Barricade_L_cur_Health = Game_Stats.Barricade_R_cur_Health = 10;
		Game_Stats.Player_Health = Game_Stats.Player_cur_Health = 100;
		Game_Stats.BeerEffect = true;
		Armed();
		Game_Barricade[] barricades = Barricades(2.5f);
		GameObject prefab = ZombiePrefab();
		// One zombie is placed on each side, at x -5.5 and x 5.5.
		Enemy_Move left = Object.Instantiate(prefab, new Vector3(-5.5f, 0f, 0f), Quaternion.identity).GetComponent<Enemy_Move>();
		Enemy_Move right = Object.Instantiate(prefab, new Vector3(5.5f, 0f, 0f), Quaternion.identity).GetComponent<Enemy_Move>();
		AudioSource sound = GameObject.FindWithTag("OtherSound").GetComponent<AudioSource>();
		EngineHost.Frame();
		Assert.Equal("Level_2", barricades[1].GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0.1f, barricades[1].Bar.localScale.x, 4);

		RunUntil(() => left.isAttackLeftBarricade && right.isAttackRightBarricade, 4f);
		// By the time both zombies attack, each barricade has lost between 1 and 4 health, and its
		// bar still equals health over 100.
		Assert.InRange(Game_Stats.Barricade_L_cur_Health, 6f, 9f);
		Assert.Equal(Game_Stats.Barricade_L_cur_Health / 100f, barricades[0].Bar.localScale.x, 4);
		Assert.InRange(Game_Stats.Barricade_R_cur_Health, 6f, 9f);
		Assert.StartsWith("Barricade_Hit", Played(sound).Last());
		Assert.Equal("Attention_ON", Played(GameObject.FindWithTag("Attention_LEFT")).Last());
		Assert.Equal("Attention_ON", Played(GameObject.FindWithTag("Attention_RIGHT")).Last());

		// Broken barricades show the Empty sprite and an empty bar. A sum of 0 checks that no
		// health is left on the two sides together.
		RunUntil(() => barricades[0].isDead && barricades[1].isDead, 10f);
		foreach (Game_Barricade barricade in barricades) {
			Assert.Equal("Empty", barricade.GetComponent<SpriteRenderer>().sprite.name);
			Assert.Equal(0f, barricade.Bar.localScale.x);
		}
		Assert.Equal(0f, Game_Stats.Barricade_L_cur_Health + Game_Stats.Barricade_R_cur_Health);

		RunUntil(() => left.isAttackPlayer && right.isAttackPlayer, 20f);
		// With the barricades down, each zombie stops between 1.1 and 1.26 from the player's x.
		Assert.InRange(left.transform.position.x, -1.26f, -1.1f);
		Assert.InRange(right.transform.position.x, 1.1f, 1.26f);
		EngineHost.RunSeconds(1.1f);
		// Under beer the hits land, as the hit sound shows, but health stays at 100. Without beer,
		// two seconds cost 2 to 5 points.
		Assert.Equal(100f, Game_Stats.Player_cur_Health);
		Assert.Contains(Played(sound), c => c.StartsWith("Player_Hit"));
		Game_Stats.BeerEffect = false;
		EngineHost.RunSeconds(2f);
		Assert.InRange(Game_Stats.Player_cur_Health, 95f, 98f);

		// Lifting the player to y 5.3 puts it out of reach. Both zombies stop attacking and walk
		// again, passing within 1.1 of x 0 and dealing no damage.
		GameObject.FindWithTag("Player").transform.position = new Vector3(0f, 5.3f, 0f);
		float health = Game_Stats.Player_cur_Health;
		EngineHost.Frame();
		Assert.False(left.isAttackPlayer || right.isAttackPlayer);
		Assert.StartsWith("Zombie_Move_", left.GetComponentInChildren<Animator>().playedStates.Last());
		EngineHost.RunSeconds(3f);
		Assert.Equal(health, Game_Stats.Player_cur_Health);
		Assert.True(left.transform.position.x > -1.1f && right.transform.position.x < 1.1f);
	}

	[Fact]
	public void ABarricadeAtNoHealthStartsEmptyAndDead() {
		// Barricade_L_cur_Health is left unset, so the left barricade starts with no health while
		// the right one is full at 50.
		Game_Stats.Barricade_L_Level = Game_Stats.Barricade_R_Level = 1;
		Game_Stats.Barricade_L_Health = Game_Stats.Barricade_R_Health = 50;
		Game_Stats.Barricade_R_cur_Health = 50;
		Game_Barricade[] barricades = Barricades(6f);
		EngineHost.Frame();
		Assert.True(barricades[0].isDead);
		Assert.Equal("Empty", barricades[0].GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(0f, barricades[0].Bar.localScale.x);
		Assert.False(barricades[1].isDead);
		Assert.Equal("Level_1", barricades[1].GetComponent<SpriteRenderer>().sprite.name);
		Assert.Equal(1f, barricades[1].Bar.localScale.x);
	}
}
