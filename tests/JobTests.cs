using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Scene;

[assembly: CollectionBehavior(DisableTestParallelization = true)] // the scripts share static state

public class JobTests
{
	public JobTests() => Engine.scene.Clear();

	[Theory]
	[InlineData("Chinese", true, 1f)]
	[InlineData("English", true, 4f)]
	[InlineData("English", false, 4f)]
	public void ChangeSpriteSizeFollowsTheLanguage(string lang, bool collider, float size)
	{
		UIManager.currentLang = lang;
		var sprite = Make<ChangeSpriteSize>();
		sprite.sizeCN = Vector3.up;
		sprite.sizeEN = Vector3.up * 4f;
		sprite.thisCollider = collider ? Make<BoxCollider>() : null;
		Play(sprite, 0);
		Assert.Equal((size, size), (sprite.transform.localScale.y, sprite.thisCollider?.size.y ?? size));
	}

	[Theory]
	[InlineData(1, 2, 3)]
	[InlineData(2, 2, 0)]
	[InlineData(1, 4, 4)]
	public void DayLogInMovesTheStreakAndPaysTheDay(int daysAgo, int index, int day)
	{
		UIManager.preDay = DateTime.Now.AddDays(-daysAgo).Day;
		UIManager.dayLogIndex = index;
		int gold = PlayerManager.playerGold, reward = new[] { 100, 250, 500, 750, 1000 }[day];
		var log = Play(SignInPanel());
		log.gameObject.SendMessage("ReceiveRewards");
		Assert.Equal((DateTime.Now.Day, -274f + 138 * day, day + 1, gold + reward, reward.ToString(), false, true),
			(UIManager.preDay, log.backSprite.localPosition.x, log.reward.Count(r => r.alpha == 1f), PlayerManager.playerGold, log.tipLabel.text, log.rewardBox.enabled, log.getSuccess.activeSelf));
	}

	[Theory]
	[InlineData(UIManager.GameState.run, 10f, true)]
	[InlineData(UIManager.GameState.run, 20f, false)]
	[InlineData(UIManager.GameState.run, 0f, false)]
	[InlineData(UIManager.GameState.GameOver, 10f, false)]
	public void DeathFlashPulsesOnlyWhileNearlyDead(UIManager.GameState state, float hp, bool pulses)
	{
		UIManager.gameState = state;
		PlayerManager.playerHP = hp;
		var flash = Make<DeathFlash>();
		flash.deadthSprite = Make<UISprite>();
		Play(flash, 0);
		Engine.Step(0.1f);
		Assert.Equal(pulses ? Mathf.PingPong(Time.time * 3f, 1f) : 0f, flash.deadthSprite.alpha);
	}

	[Fact]
	public void ExplosionsPlaySpawnTheirPartsAndGoAfterTheLongest()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		var quiet = Make<ExploControl>();
		quiet.ambientEmitters = new[] { new ExplosionPart { gameObject = new GameObject("Spark") } };
		Play(quiet, 0);
		var loud = Play(Explosion(), 2);
		Assert.Equal("audio: boom" + Environment.NewLine, output.ToString());
		Assert.Equal("Spark(Clone)", Engine.scene.Last().name);
		Steps(1);
		Assert.Equal(Vector3.up * 2f, Engine.scene.Last().transform.position);
		Assert.DoesNotContain(quiet.gameObject, Engine.scene);
		Steps(5);
		Assert.Contains(loud.gameObject, Engine.scene);
		Steps(1);
		Assert.DoesNotContain(loud.gameObject, Engine.scene);
	}

	[Fact]
	public void FragmentGoesBackToTheBufferAfterThreeSeconds()
	{
		var fragment = Play(Make<Fragment>(), 11).gameObject;
		Assert.True(fragment.activeSelf);
		Steps(1);
		Assert.False(fragment.activeSelf);
	}

	[Theory]
	[InlineData("Normal", 1)]
	[InlineData("Survive", 2)]
	public void GameModeMarksTheOptionAndSlidesTheMenu(string button, int mode)
	{
		var menu = Play(ModeMenu());
		menu.gameObject.SendMessage("SelectGameMode", new GameObject(button));
		Steps(4);
		Assert.Equal((mode, mode == 1, mode == 2, Vector3.up), (UIManager.gameModeVal, menu.modeOption[0].enabled, menu.modeOption[1].enabled, menu.transform.localPosition));
	}

	[Fact]
	public void MaterialFlashTintsThenFlashesForATenthOfASecond()
	{
		var flash = Make<MaterialFlash>();
		flash.normalMat = new Material();
		flash.flashMat = new Material();
		flash.myRender = Many<MeshRenderer>(1);
		flash.skinRender = Many<SkinnedMeshRenderer>(1);
		flash.skinRender[0].material = flash.normalMat;
		Play(flash).ChangeColor();
		var tint = flash.normalMat.color;
		Assert.Contains(tint, new[] { Color.red, Color.blue, Color.green });
		flash.normalMat.color = Color.white;
		flash.Flash();
		Assert.Same(flash.flashMat, flash.skinRender[0].material);
		Steps(1);
		Assert.Equal((flash.normalMat, tint), (flash.myRender[0].material, flash.normalMat.color));
	}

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
		UIManager.gameState = UIManager.GameState.run;
		var other = Make<Enemy>();
		other.gameObject.tag = tag;
		other.transform.position = new Vector3(100f, 0f, 0f);
		var bullet = Play(Shell(damage > 0 ? other.transform : null));
		var at = bullet.transform.position;
		Assert.Equal((x, x - 25f), (MathF.Round(at.x), MathF.Round(at.y)));
		bullet.gameObject.SendMessage("OnTriggerEnter", other.gameObject.AddComponent<Collider>());
		Assert.Equal((false, at + Vector3.up * up, damage), (bullet.gameObject.activeSelf, Engine.scene.Last().transform.position, other.damage));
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
		Array.ForEach(tip.tipLabel, l => l.enabled = false);
		Play(tip);
		Assert.Equal(Enumerable.Range(0, 4).Select(i => i == shown), tip.tipLabel.Select(l => l.enabled));
	}
}
