// The host's part, as Unity plays it: a small scene built as one loads, frames stepped, clicks and a hit sent.
using System;
using System.Linq;
using UnityEngine;

UIManager.preDay = DateTime.Now.AddDays(-1).Day;
var log = Scene.Play(Scene.SignInPanel());
Console.Write($"sign-in day {UIManager.dayLogIndex}, gold {PlayerManager.playerGold}");
log.gameObject.SendMessage("ReceiveRewards");
Console.WriteLine($", claimed: {PlayerManager.playerGold}");
Scene.Play(Scene.ModeMenu()).gameObject.SendMessage("SelectGameMode", new GameObject("Survive"));
Console.WriteLine($"mode {UIManager.gameModeVal}");
var enemy = Scene.Make<Collider>();
enemy.gameObject.tag = "Enemy";
enemy.transform.position = new Vector3(0f, 0f, 50f);
var shell = Scene.Play(Scene.Shell(enemy.transform), 2);
Console.WriteLine($"shell at {shell.transform.position}");
shell.gameObject.SendMessage("OnTriggerEnter", enemy);
Scene.Steps(3);
Console.WriteLine($"hit, shell active: {shell.gameObject.activeSelf}, {Engine.scene.Last().name} at {Engine.scene.Last().transform.position}");

// the scene's pieces, built the way Unity loads them: inactive, with the fields that the Inspector saved
public static class Scene
{
	public static T Make<T>(string name = "") where T : Component, new() => new GameObject(name).AddComponent<T>();

	public static T[] Many<T>(int count) where T : Component, new() => Enumerable.Range(0, count).Select(_ => Make<T>()).ToArray();

	public static void Steps(int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			Engine.Step(0.25f);
		}
	}

	// activates the object, then steps frames of a quarter second
	public static T Play<T>(T script, int frames = 1) where T : Component
	{
		script.gameObject.SetActive(true);
		Steps(frames);
		return script;
	}

	public static DayLogIn SignInPanel()
	{
		var log = Make<DayLogIn>();
		log.backSprite = log.transform;
		log.reward = Many<UISprite>(5);
		Array.ForEach(log.reward, r => r.alpha = 0f);
		log.getSuccess = new GameObject("");
		log.rewardLabel = Make<UILabel>();
		log.rewardSprite = Make<UISlicedSprite>();
		log.rewardBox = Make<BoxCollider>();
		log.tipLabel = Make<UILabel>();
		return log;
	}

	public static GameMode ModeMenu()
	{
		var menu = Make<GameMode>();
		menu.modeOption = Many<UISprite>(2);
		menu.modeTP = menu.gameObject.AddComponent<TweenPosition>();
		menu.modeTP.to = Vector3.up;
		return menu;
	}

	public static ExploControl Explosion()
	{
		var smoke = Make<ParticleEmitter>("Smoke");
		smoke.maxEnergy = 1f;
		var explosion = Make<ExploControl>("Explosion");
		explosion.exploClip = new AudioClip { name = "boom" };
		explosion.ambientEmitters = new[] { new ExplosionPart { gameObject = smoke.gameObject, delay = 0.5f, yOffset = 2f } };
		return explosion;
	}

	public static SkillBullet Shell(Transform target)
	{
		var shell = Make<SkillBullet>();
		shell.Explosion = Explosion().gameObject;
		shell.target = target;
		return shell;
	}
}
