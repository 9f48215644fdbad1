using System;
using StandIn;
using UnityEngine;
using Xunit;
using Array = UnityScript.Lang.Array;

public class CoreTests : SceneTest
{
	[Fact]
	public void TurretArmourFallsAndTheTurretIsDestroyedAtZero()
	{
		NewGame();
		PlayerDamageControl player = Add<PlayerDamageControl>("player", "Me");
		CPUDamageControl cpu = Add<CPUDamageControl>("cpu", "CPU");
		Host.Frame();
		// With armour starting at 100, as the asserts imply, 30 damage leaves the player at 70 and
		// 99 leaves the CPU at 1. A further 5 is then expected to stop the CPU at 0 rather than
		// going below it.
		player.ApplyingDamage(30, new Array("bomb", "bomb"), true);
		cpu.ApplyingDamageDumb(99, new Array("", ""));
		Host.Frame();
		Assert.Equal(70, player.armour);
		Assert.Equal(1, cpu.armour);
		// Asserting on a Unity object tests whether it still exists, so this passes only while the
		// CPU turret has not been destroyed.
		Assert.True(cpu);
		cpu.ApplyingDamageDumb(5, new Array("", ""));
		Host.Frame();
		Assert.Equal(0, cpu.armour);
		Assert.False(cpu);
		Assert.Null(GameObject.Find("cpu"));
	}

	[Fact]
	public void SoundChannelsReportInAndMusicFollowsTheCamera()
	{
		SoundManager manager = Add<SoundManager>("SoundManager");
		SMReportIn one = Add<SMReportIn>("channel1");
		one.which = 1;
		SMReportIn two = Add<SMReportIn>("channel2");
		two.which = 2;
		NullFollowCamera bg = Add<NullFollowCamera>("__BGMusic");
		NullFollowCamera menu = Add<NullFollowCamera>("__MenuMusic");
		TellNullsToFollow cam = Add<TellNullsToFollow>("camera");
		// The camera is moved before the frame runs, so a single frame is enough for both music
		// objects to reach its position.
		cam.transform.position = new Vector3(5, 6, 7);
		Host.Frame();
		Assert.Same(one.gameObject, manager.soundChannel1);
		Assert.Same(two.gameObject, manager.soundChannel2);
		Near(new Vector3(5, 6, 7), bg.transform.position);
		Near(new Vector3(5, 6, 7), menu.transform.position);
	}

	[Fact]
	public void DateAndTimeNamesTheSpecialMonth()
	{
		DateTime now = DateTime.Now;
		Assert.Equal(now.Year, DateAndTime.YearNumber());
		Assert.Equal(now.Month, DateAndTime.MonthNumber());
		Assert.Equal(now.Day, DateAndTime.DayNumber());
		// Repeats the expected rule: October gives halloween, December gives christmas, and every
		// other month gives none.
		Assert.Equal(now.Month == 10 ? "halloween" : now.Month == 12 ? "christmas" : "none", DateAndTime.SpecialMonth());
	}

	[Fact]
	public void TimersDestroyTheirObjectsAfterTimeOutAndCanLeaveTheChildren()
	{
		NewGame();
		GameObject blast = new GameObject("blast");
		blast.AddComponent<AudioSource>();
		GameObject smoke = new GameObject("smoke");
		smoke.transform.parent = blast.transform;
		ExplodeTimer timer = blast.AddComponent<ExplodeTimer>();
		timer.timeOut = 2;
		timer.detachChildren = true;
		TimedObjectDestructor destructor = Add<TimedObjectDestructor>("spark");
		destructor.timeOut = 0.5f;
		// The timings straddle each timeout. The 0.5 s destructor is alive at 0.4 s and gone at
		// 0.6 s. The 2 s timer is alive at 1.9 s and gone at 2.1 s, and its smoke child survives
		// with no parent because detachChildren is set.
		Host.Run(0.4f);
		Assert.True(blast.audio.isPlaying);
		Assert.True(destructor);
		Host.Run(0.2f);
		Assert.False(destructor);
		Host.Run(1.3f);
		Assert.True(blast);
		Host.Run(0.2f);
		Assert.False(blast);
		Assert.True(smoke);
		Assert.Null(smoke.transform.parent);
	}

	[Fact]
	public void ALevelLoadsAfterItsDelayAndAKeptObjectSurvives()
	{
		bool built = false;
		Host.AddScene("Menu", () => built = true);
		StandardDelay delay = Add<StandardDelay>("delay");
		delay.where = "Menu";
		delay.delay = 1;
		DontDestroy kept = Add<DontDestroy>("kept");
		// With a delay of 1 s, the scene is not yet built at 0.9 s but is built by 1.1 s. The
		// delay object goes with the old level, while the DontDestroy object is kept.
		Host.Run(0.9f);
		Assert.False(built);
		Host.Run(0.2f);
		Assert.True(built);
		Assert.Equal("Menu", Application.loadedLevelName);
		Assert.False(delay);
		Assert.True(kept);
	}

	[Fact]
	public void TheRadarDishSpinsAndTheBomberFliesForward()
	{
		radarDish dish = Add<radarDish>("dish");
		dish.rotSpeed = 90;
		BomberPropulsion bomber = Add<BomberPropulsion>("bomber");
		bomber.movementSpeed = 10;
		bomber.transform.rotation = Quaternion.Euler(0, 90, 0);
		Host.Run(1);
		// At 90 degrees a second for 1 s, the yaw is expected to reach 90, checked to 2 decimal
		// places. The bomber, turned 90 degrees about y, faces +X, so 10 units a second gives (10,
		// 0, 0).
		Assert.Equal(90, dish.transform.eulerAngles.y, 2);
		Near(new Vector3(10, 0, 0), bomber.transform.position);
	}
}
