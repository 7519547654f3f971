using UnityEngine;
using Xunit;

// The engine's state is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts clean: no objects or saved values, no ads, default settings and flags.</summary>
public abstract class Fresh
{
	protected Fresh()
	{
		Host.Reset();
		AdsManager.Instance = new AdsManager();
		RCC_Settings.Instance = new RCC_Settings();
		playUI.IsNextLevel = playUI.IsNextLevelTornament = playUI.IsNextLevelKnockOut = false;
		playUI.IsTenLevelComleted = playUI.IsFiveKnockComleted = false;
	}
}
