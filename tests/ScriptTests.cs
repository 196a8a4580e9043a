/*
 * Each xUnit test builds a scene with the Scene helpers, sets the static state the scripts read,
 * steps the stub engine and asserts the outcome. The constructor empties the scene before every
 * test. The assembly attribute turns off parallel runs because Engine, Time and the managers hold
 * shared static state. Time.time is never reset, so the tests count frames from their own start,
 * or read Time.time back, rather than expecting absolute times.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;
using static PlayerManager;
using static UIManager;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
	/// <summary>
	/// Only the object list is cleared. Time.time and callbacks scheduled by earlier tests carry
	/// over.
	/// </summary>
	public ScriptTests() => Engine.scene.Clear();

	[Theory]
	[InlineData("Chinese", 1f)]
	[InlineData("English", 4f)]
	public void ChangeSpriteSizeFollowsTheLanguage(string lang, float size)
	{
		currentLang = lang;
		var sprite = Make<ChangeSpriteSize>();
		sprite.sizeCN = Vector3.up;
		sprite.sizeEN = Vector3.up * 4f;
		sprite.thisCollider = Make<BoxCollider>();
		// Zero frames means only activation runs. For "English" the expected scale and collider
		// height are both 4.
		Play(sprite, 0);
		Assert.Equal((size, size), (sprite.transform.localScale.y, sprite.thisCollider.size.y));
	}

	[Theory]
	[InlineData(1, 2, 3, 750)]
	[InlineData(2, 2, 0, 100)]
	[InlineData(1, 4, 4, 1000)]
	[InlineData(0, 2, 2, 500)]
	public void DayLogInMovesTheStreakAndPaysTheDay(int daysAgo, int index, int day, int reward)
	{
		// Worked cases: a login 1 day ago with index 2 moves to day 3 and pays 750. A gap of 2
		// days drops to day 0 and pays 100. A second login today with index 2 gives day 2 and 500.
		preDay = DateTime.Today.AddDays(-daysAgo);
		dayLogIndex = index;
		playerGold = 0;
		var log = Play(SignInPanel());
		log.gameObject.SendMessage("ReceiveRewards");
		// The back sprite's x steps 138 per day from -274, for example 140 on day 3, and day + 1
		// reward sprites end up lit.
		Assert.Equal((DateTime.Today, -274f + 138 * day, day + 1, reward, reward.ToString(), 0.5f, false, true),
			(preDay, log.backSprite.localPosition.x, log.reward.Count(r => r.alpha == 1f), playerGold, log.tipLabel.text, log.rewardSprite.alpha, log.rewardBox.enabled, log.getSuccess.activeSelf));
	}

	[Theory]
	[InlineData(GameState.run, 10f, true)]
	[InlineData(GameState.run, 20f, false)]
	[InlineData(GameState.run, 0f, false)]
	[InlineData(GameState.GameOver, 10f, false)]
	public void DeathFlashPulsesOnlyWhileNearlyDead(GameState state, float hp, bool pulses)
	{
		gameState = state;
		playerHP = hp;
		var flash = Make<DeathFlash>();
		flash.deadthSprite = Make<UISprite>();
		// One 0.1 s step runs Start and Update once, and the expected pulse is computed from the
		// same Time.time afterwards. Only 10 HP while running pulses; 20 HP, 0 HP and GameOver all
		// keep alpha 0.
		Play(flash, 0);
		Engine.Step(0.1f);
		Assert.Equal(pulses ? Mathf.PingPong(Time.time * 3f, 1f) : 0f, flash.deadthSprite.alpha);
	}

	[Fact]
	public void ExplosionPlaysSpawnsItsPartsAndGoesAfterTheLongest()
	{
		var output = new System.IO.StringWriter();
		Console.SetOut(output);
		// After two frames (0.5 s) the newest scene object is the spark just cloned. The third
		// frame adds the smoke raised 2.
		var explosion = Play(Shell(null).Explosion.GetComponent<ExploControl>(), 2);
		var spark = Engine.scene.Last();
		Assert.Contains("boom", output.ToString());
		Play(explosion);
		Assert.Equal((new Vector3(), Vector3.up * 2f), (spark.transform.position, Engine.scene.Last().transform.position));
		// This makes eight frames in all (2 s) and the explosion is still listed. A ninth frame
		// (2.25 s) removes it.
		Play(explosion, 5);
		Assert.Contains(explosion.gameObject, Engine.scene);
		Play(explosion);
		Assert.DoesNotContain(explosion.gameObject, Engine.scene);
	}

	[Fact]
	public void FragmentGoesBackToTheBufferAfterThreeSeconds()
	{
		// After 11 frames (2.75 s) the fragment is still active. The 12th frame reaches 3 s and it
		// turns inactive.
		var fragment = Play(Make<Fragment>(), 11);
		Assert.True(fragment.gameObject.activeSelf);
		Play(fragment);
		Assert.False(fragment.gameObject.activeSelf);
	}

	[Theory]
	[InlineData("Normal", 1)]
	[InlineData("Survive", 2)]
	public void GameModeMarksTheOptionAndSlidesTheMenu(string button, int mode)
	{
		var menu = Play(ModeMenu());
		// The option that the chosen mode should enable is switched off first, so the assert
		// proves SelectGameMode turned it back on. The extra frame lets the tween slide the menu.
		menu.modeOption[mode - 1].enabled = false;
		menu.gameObject.SendMessage("SelectGameMode", new GameObject(button));
		Play(menu);
		Assert.Equal((mode, mode == 1, mode == 2, Vector3.up), (gameModeVal, menu.modeOption[0].enabled, menu.modeOption[1].enabled, menu.transform.localPosition));
	}

	[Fact]
	public void MaterialFlashTintsThenFlashesForATenthOfASecond()
	{
		var flash = Make<MaterialFlash>();
		flash.normalMat = new Material();
		flash.flashMat = new Material();
		flash.myRender = Many<MeshRenderer>(1);
		flash.skinRender = Many<SkinnedMeshRenderer>(1);
		// The tint drawn by ChangeColor is saved, and normalMat is reset to white so the later
		// check proves the tint gets restored.
		Play(flash).ChangeColor();
		var tint = flash.normalMat.color;
		flash.normalMat.color = Color.white;
		flash.Flash();
		Assert.Same(flash.flashMat, flash.skinRender[0].material);
		Play(flash);
		// A tint index of 1 to 4 means anything but white. One 0.25 s frame outlasts the 0.1 s
		// flash.
		Assert.InRange((int)tint, 1, 4);
		Assert.Equal((flash.normalMat, tint), (flash.myRender[0].material, flash.normalMat.color));
	}

	/// <summary>
	/// Records the damage passed through the ApplyPlayDamage message.
	/// </summary>
	class Enemy : MonoBehaviour
	{
		public int damage;

		void ApplyPlayDamage(int amount) => damage = amount;
	}

	[Theory]
	[InlineData("Enemy", 25f, 0f, 200)]
	[InlineData("Ground", 0f, 8f, 0)]
	public void SkillBulletFliesAndExplodesWhereItHits(string tag, float x, float up, int damage)
	{
		gameState = GameState.run;
		var other = Make<Enemy>();
		other.gameObject.tag = tag;
		other.transform.position = Vector3.forward * 100f;
		// With the target 100 ahead, one frame moves the bullet to z 25 at height 0. With no
		// target ("Ground") it ends at y -25, z 0.
		var bullet = Play(Shell(damage > 0 ? other.transform : null));
		var at = bullet.transform.position;
		Assert.Equal((x - 25f, x), (MathF.Round(at.y), MathF.Round(at.z)));
		// The collider goes on the other object, so the tag the bullet reads is that object's tag.
		bullet.gameObject.SendMessage("OnTriggerEnter", other.gameObject.AddComponent<Collider>());
		Assert.False(bullet.gameObject.activeSelf || bullet.target);
		Assert.Equal((at + Vector3.up * up, damage), (Engine.scene.Last().transform.position, other.damage));
	}

	[Theory]
	[InlineData("UnlockTank", 0)]
	[InlineData("GetGold", 1)]
	[InlineData("LackGold0", 2)]
	[InlineData("LackGold1", 3)]
	public void UnlockTipShowsTheLabelOfItsType(string type, int shown)
	{
		var tip = Make<UnlockTip>();
		tip.type = type;
		tip.tipLabel = Many<UILabel>(4);
		// All labels start disabled, so exactly one enabled label, at the index the type maps to,
		// is expected.
		Array.ForEach(tip.tipLabel, l => l.enabled = false);
		Play(tip);
		Assert.Equal(new[] { shown }, Enumerable.Range(0, 4).Where(i => tip.tipLabel[i].enabled));
	}
}
