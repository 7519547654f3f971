/*
 * Tests for screen components: ad panels, the volume slider and water tiles. Each builds bare
 * GameObjects, calls lifecycle messages by hand or through Host.Send, and checks the ads manager,
 * the audio listener or component references.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Xunit;

public class ScreenTests : Fresh
{
	[Theory]
	[InlineData(typeof(Complete))]
	[InlineData(typeof(Fail))]
	[InlineData(typeof(Pause))]
	public void ScreenAsksForAdsWhileShownAndDestroysTheNativeAdWhenHidden(System.Type screen)
	{
		GameObject panel = new GameObject("Panel");
		// The panel is inactive before the component is added, so the later SetActive(true) is
		// what runs the screen's enable logic.
		panel.SetActive(false);
		typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(screen).Invoke(panel, null);
		// The banner is shown first so the test can see the screen hide it.
		AdsManager.Instance.ShowBannerAtTop();

		// Showing the panel swaps the banner for a native ad and asks for one interstitial. Hiding
		// the panel removes the native ad.
		panel.SetActive(true);
		Assert.False(AdsManager.Instance.bannerShown);
		Assert.True(AdsManager.Instance.nativeShown);
		Assert.Equal(1, AdsManager.Instance.interstitialsAsked);
		panel.SetActive(false);
		Assert.False(AdsManager.Instance.nativeShown);
	}

	[Fact]
	public void VolumeSliderStartsAtMaximumAndSetsTheListenerVolume()
	{
		Slider slider = new GameObject("Slider").AddComponent<Slider>();
		// Start sets the slider to its maximum, 0.8, and each Update copies the slider value, here
		// 0.25, to AudioListener.volume.
		slider.maxValue = 0.8f;
		slider.gameObject.AddComponent<VolumeSlider>().sounds = slider;
		Host.Send("Start");
		Assert.Equal(0.8f, slider.value);
		slider.value = 0.25f;
		Host.Send("Update");
		Assert.Equal(0.25f, AudioListener.volume);
	}

	[Fact]
	public void WaterTileHandsEachDrawingCameraToItsParentsReflectionAndWater()
	{
		GameObject water = new GameObject("Water");
		PlanarReflection reflection = water.AddComponent<PlanarReflection>();
		WaterBase waterBase = water.AddComponent<WaterBase>();
		GameObject tile = new GameObject("Tile");
		tile.transform.parent = water.transform;
		WaterTile childTile = tile.AddComponent<WaterTile>();
		// The child tile takes both components from its parent. The root tile keeps the waterBase
		// it already had and finds the reflection on its own object.
		WaterTile rootTile = water.AddComponent<WaterTile>();
		WaterBase kept = new GameObject("Kept").AddComponent<WaterBase>();
		rootTile.waterBase = kept;
		Host.Send("Start");
		Assert.Same(reflection, childTile.reflection);
		Assert.Same(waterBase, childTile.waterBase);
		Assert.Same(reflection, rootTile.reflection);
		Assert.Same(kept, rootTile.waterBase);

		// When Camera.current is set, OnWillRenderObject on a tile hands both that camera and the
		// tile's transform to the reflection and to the water.
		Camera.current = new GameObject("Camera").AddComponent<Camera>();
		tile.SendMessage("OnWillRenderObject");
		Assert.Same(tile.transform, reflection.renderedTile);
		Assert.Same(Camera.current, reflection.renderingCamera);
		Assert.Same(Camera.current, waterBase.renderingCamera);
		Assert.Same(tile.transform, waterBase.renderedTile);
	}
}
