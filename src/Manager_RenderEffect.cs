/*
 * Cycles fog and background colors around the hue wheel as this object moves forward in z. It
 * writes to copies of the two background materials, made on first use, so the material assets
 * themselves stay unchanged.
 */
using UnityEngine;

public class Manager_RenderEffect : MonoBehaviour {

    /// <summary>
    /// Set on each OnEnable, so the last enabled instance wins.
    /// </summary>
    public static Manager_RenderEffect current;

	public Material backGroundCube, backGroundPanel;

    private Material backGroundCubeClone, backGroundPanelClone;

	public float colorH, distance = 30f;
	
	[Range(0f, 1f)]public float startColorH = 0.5f;
	[Range(0f, 1f)]public float fogS = 1f, fogV = 0.6f;
	[Range(0f, 1f)]public float 	cubeColorS = 1f, cubeColorV = 1f,
								cubeEmissionS = 1f, cubeEmissionV = 1f,
								wallEmissionS = 1f, wallEmissionV = 1f;
	
	public float distance_CurvedWorld = 1000f;
	public Vector3 range_CurvedWorld = new Vector3(5f,3f,0f);
	
	public Material BackGroundCube
	{
		get
		{
			// Copies the material once on first use; later reads reuse that copy.
			if(backGroundCubeClone == null)
				backGroundCubeClone = Instantiate(backGroundCube);
			return backGroundCubeClone;
		}
	}
	public Material BackGroundPanel
	{
		get
		{
			if(backGroundPanelClone == null)
				backGroundPanelClone = Instantiate(backGroundPanel);
			return backGroundPanelClone;
		}
	}

	void OnEnable()
	{
		current = this;
	}
	
	void Update () {
		// One full hue cycle per distance units of z. For example, with startColorH 0.5 and
		// distance 30, z 6 gives 0.7, while z 45 gives 2.0, which the next line wraps to 0.
		colorH = startColorH + transform.position.z / distance;
        colorH -= Mathf.Floor(colorH);

        RenderSettings.fogColor = Color.HSVToRGB(colorH, fogS, fogV);
		BackGroundCube.SetColor("_Color", Color.HSVToRGB(colorH, cubeColorS, cubeColorV));
		BackGroundCube.SetColor("_EmissionColor", Color.HSVToRGB(colorH, cubeEmissionS, cubeEmissionV));
		BackGroundPanel.SetColor("_EmissionColor", Color.HSVToRGB(colorH, wallEmissionS, wallEmissionV));
	}
}
