// The host's part: a scene built, played, clicked and hit.
using System;
using System.Linq;
using UnityEngine;
using static Scene;

// The panel is activated and runs one 0.25 s frame before the reward message arrives. The printed
// streak and gold depend on UIManager.preDay, which this script never sets.
Play(SignInPanel()).gameObject.SendMessage("ReceiveRewards");
Console.WriteLine($"sign-in day {UIManager.dayLogIndex}, gold {PlayerManager.playerGold}");
// SelectGameMode receives a GameObject, and the tests show that one named "Survive" selects mode
// 2.
Play(ModeMenu()).gameObject.SendMessage("SelectGameMode", new GameObject("Survive"));
Console.WriteLine($"mode {UIManager.gameModeVal}");
var enemy = Make<Collider>();
enemy.gameObject.tag = "Enemy";
enemy.transform.position = Vector3.forward * 50f;
// The shell flies two frames (0.5 s) toward the enemy 50 units ahead, and then a trigger hit on
// that enemy is sent by hand.
var shell = Play(Shell(enemy.transform), 2);
shell.gameObject.SendMessage("OnTriggerEnter", enemy);
// Activating the enemy and stepping three more frames (0.75 s) gives the explosion's delayed parts
// time to appear before the print.
Play(enemy, 3);
Console.WriteLine($"shell active: {shell.gameObject.activeSelf}; smoke at {Engine.scene.Last().transform.position}");

public static class Scene
{
	/// <summary>
	/// A new object starts inactive and is already appended to Engine.scene, so the newest object
	/// is always Engine.scene.Last().
	/// </summary>
	public static T Make<T>() where T : Component, new() => new GameObject("").AddComponent<T>();

	/// <summary>
	/// Each component gets its own separate GameObject.
	/// </summary>
	public static T[] Many<T>(int count) where T : Component, new() => Enumerable.Range(0, count).Select(_ => Make<T>()).ToArray();

	/// <summary>
	/// Activation fires OnEnable, and each frame is one 0.25 s engine step, so with frames 0
	/// neither Start nor Update runs.
	/// </summary>
	public static T Play<T>(T script, int frames = 1) where T : Component
	{
		script.gameObject.SetActive(true);
		for (int i = 0; i < frames; i++)
		{
			Engine.Step(0.25f);
		}
		return script;
	}

	public static DayLogIn SignInPanel()
	{
		var log = Make<DayLogIn>();
		// The panel's own transform stands in for the back sprite, so any slide shows up in the
		// panel's position.
		log.backSprite = log.transform;
		log.reward = Many<UISprite>(5);
		// Every reward starts dim, so the days lit by the script can be counted by alpha 1.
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
		// The tween sits on the menu's own object, so when it plays it moves the menu transform to
		// Vector3.up.
		menu.modeTP = menu.gameObject.AddComponent<TweenPosition>();
		menu.modeTP.to = Vector3.up;
		return menu;
	}

	// its explosion: "boom", a spark, and smoke 2 up from 0.5 s for 1 s
	public static SkillBullet Shell(Transform target)
	{
		var smoke = Make<ParticleEmitter>();
		smoke.maxEnergy = 1f;
		var explosion = Make<ExploControl>();
		explosion.exploClip = new AudioClip { name = "boom" };
		// The first part is a bare object with no delay or offset, the spark. The second part
		// reuses the smoke emitter's object.
		explosion.ambientEmitters = new[] { new ExplosionPart { gameObject = new GameObject("") }, new ExplosionPart { gameObject = smoke.gameObject, delay = 0.5f, yOffset = 2f } };
		var shell = Make<SkillBullet>();
		// The explosion object stays in the scene, inactive, until the shell uses it.
		shell.Explosion = explosion.gameObject;
		shell.target = target;
		return shell;
	}
}
