// Stand-in for the Standard Assets water (UnityStandardAssets.Water), a renderer that no registry
// serves. It renders nothing: each part keeps the tile and the camera that were handed to it.
using UnityEngine;

namespace UnityStandardAssets.Water
{
	public class PlanarReflection : WaterPart
	{
	}

	public class WaterBase : WaterPart
	{
	}

	public abstract class WaterPart : MonoBehaviour
	{
		public Transform renderedTile;
		public Camera renderingCamera;

		public void WaterTileBeingRendered(Transform tr, Camera currentCam)
		{
			renderedTile = tr;
			renderingCamera = currentCam;
		}
	}
}
