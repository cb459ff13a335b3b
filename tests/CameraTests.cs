/*
 * Checks that CameraFogDensity applies its own fog settings only while its camera renders and puts
 * the global values back afterwards, and that it leaves the globals alone when disabled. Also
 * checks that LookBackController copies its camera's orientation.
 */
using UnityEngine;
using Xunit;

public class CameraTests : GameTest
{
	/// <summary>
	/// Records the fog settings in force at OnPreRender, which are the ones the camera renders
	/// with, since the globals are read again after the frame.
	/// </summary>
	class Probe : MonoBehaviour
	{
		public float Density;
		public bool Fog;
		void OnPreRender() { Density = RenderSettings.fogDensity; Fog = RenderSettings.fog; }
	}

	[Fact]
	public void FogSetForRenderAndRestored()
	{
		var cam = new GameObject("cam", typeof(Camera));
		var f = cam.AddComponent<CameraFogDensity>();
		var p = cam.AddComponent<Probe>();
		f._usefog = true;
		f._fogDensity = 0.2f;
		f._fogMode = FogMode.Linear;
		Frames(1);
		Assert.True(p.Fog);
		Assert.Equal(0.2f, p.Density);
		// After the frame the globals read fog off, density 0.01 and ExponentialSquared, not the
		// component's values.
		Assert.False(RenderSettings.fog);
		Assert.Equal(0.01f, RenderSettings.fogDensity);
		Assert.Equal(FogMode.ExponentialSquared, RenderSettings.fogMode);

		// With _usefog off, the global fog set here is seen unchanged both during the render and
		// after it.
		f._usefog = false;
		RenderSettings.fog = true;
		RenderSettings.fogDensity = 0.5f;
		Frames(1);
		Assert.True(p.Fog && RenderSettings.fog);
		Assert.Equal(0.5f, p.Density);
		Assert.Equal(0.5f, RenderSettings.fogDensity);
	}

	[Fact]
	public void LookBackFacesCameraForward()
	{
		var cam = new GameObject("cam", typeof(Camera));
		cam.transform.rotation = Quaternion.Euler(30, 45, 10);
		var l = Make<LookBackController>();
		l.transform.position = new Vector3(5, 2, 1);
		// _camera is a private serialized field, so it is assigned by reflection. One frame then
		// aligns the controller's forward and up with the camera's.
		Set(l, "_camera", cam.GetComponent<Camera>());
		Frames(1);
		Assert.True((l.transform.forward - cam.transform.forward).magnitude < 1e-4f);
		Assert.True((l.transform.up - cam.transform.up).magnitude < 1e-4f);
	}
}
