/*
 * Gives one camera its own fog. OnPreRender saves all six RenderSettings fog values and, when
 * _usefog is on, applies this component's values. OnPostRender puts the saved values back, so
 * rendering after this camera sees the scene's fog again. Unity calls these hooks only when the
 * component sits on a camera.
 */
using UnityEngine;

public class CameraFogDensity : MonoBehaviour 
{
#region Field

	public bool _usefog;
	public Color _fogColor;
	public float _fogDensity;
	public FogMode _fogMode;
	public float _fogStartDistance;
	public float _fogEndDistance;
    private bool _prevUseFog;
    private Color _prevFogColor;
    private float _prevFogDensity;
    private FogMode _prevFogMode;
    private float _prevFogStartDistance;
    private float _prevFogEndDistance;
#endregion

#region Method

    private void OnPreRender()
    {
        _prevUseFog = RenderSettings.fog;
        _prevFogColor = RenderSettings.fogColor;
        _prevFogDensity = RenderSettings.fogDensity;
        _prevFogMode = RenderSettings.fogMode;
        _prevFogStartDistance = RenderSettings.fogStartDistance;
        _prevFogEndDistance = RenderSettings.fogEndDistance;
        
        // When _usefog is false nothing is applied, so this camera renders with the scene's
        // current fog and cannot switch fog off by itself.
        if (_usefog)
		{ 
			RenderSettings.fog              = _usefog;
			RenderSettings.fogColor         = _fogColor;
  			RenderSettings.fogDensity       = _fogDensity;
  			RenderSettings.fogMode          = _fogMode;
  			RenderSettings.fogStartDistance = _fogStartDistance;
  			RenderSettings.fogEndDistance   = _fogEndDistance;
        }
  	}

    /// <summary>
    /// Restores exactly what OnPreRender saved for this frame.
    /// </summary>
    private void OnPostRender()
    {
        RenderSettings.fog              = _prevUseFog;
        RenderSettings.fogColor         = _prevFogColor;
        RenderSettings.fogDensity       = _prevFogDensity;
        RenderSettings.fogMode          = _prevFogMode;
        RenderSettings.fogStartDistance = _prevFogStartDistance;
        RenderSettings.fogEndDistance   = _prevFogEndDistance;

    }

#endregion
}
