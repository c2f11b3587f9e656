using System.Collections.Generic;
using System.Reflection;
using garlavio.lifes;
using UnityEngine;
using Xunit;

/// <summary>
/// One class, so the tests over the static PlayerPrefs never run in parallel
/// </summary>
public class LifeManagerTests
{
	const long Period = 60000;
	const string LifesKey = "garlavio.lifes.Lifes";
	const string StartKey = "garlavio.lifesStartRecoverLifeTime";

	static LifeParams Params()
	{
		return new LifeParams { MaxLifes = 5, DefaultLifes = 5, TimeToRecover = Period, LifePerRecover = 1 };
	}

	static void Store(int lifes, long start)
	{
		PlayerPrefs.SetInt(LifesKey, lifes);
		PlayerPrefs.SetString(StartKey, start.ToString());
	}

	/// <summary>
	/// A new LifeManager over the stored PlayerPrefs, as when the game starts again
	/// </summary>
	static LifeManager Restart()
	{
		typeof(LifeManager).GetField("_Instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		return LifeManager.Instance;
	}

	[Fact]
	public void InitializeGivesThePeriodsPassedWhileClosed()
	{
		Store(1, TimeUtil.NowMilliseconds - 3 * Period - 1000);
		LifeManager manager = Restart();
		manager.Initialize(Params());
		Assert.Equal(4, manager.Lifes);
		Assert.Throws<UnityException>(() => Restart().Initialize(null));
	}

	[Fact]
	public void SettingLifesClampsSavesAndRaisesTheEvent()
	{
		Store(5, 0);
		LifeManager manager = Restart();
		manager.Initialize(Params());
		List<int> raised = new List<int>();
		manager.OnLifesChangedEvent += raised.Add;

		manager.Lifes = -3;
		Assert.Equal(0, PlayerPrefs.GetInt(LifesKey, -1));
		Assert.True(manager.IsRecovering());

		manager.Lifes = 99;
		Assert.Equal(5, manager.Lifes);
		Assert.False(manager.IsRecovering());
		Assert.Equal(new[] { 0, 5 }, raised);
	}

	[Fact]
	public void UpdateRecoverLifeTimeGivesALifeOncePeriodPassed()
	{
		Store(2, TimeUtil.NowMilliseconds);
		LifeManager manager = Restart();
		manager.Initialize(Params());
		manager.UpdateRecoverLifeTime();
		Assert.Equal(2, manager.Lifes);

		// Time passes: a start one period and half a second ago, read again from PlayerPrefs
		Store(2, TimeUtil.NowMilliseconds - Period - 500);
		typeof(LifeManager).GetField("_StartRecoverLifeTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(manager, -1L);
		manager.UpdateRecoverLifeTime();
		Assert.Equal(3, manager.Lifes);
		Assert.InRange(manager.LeftTimeToRecover, Period - 1000, Period - 500);
	}
}
