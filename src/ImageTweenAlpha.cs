using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Tween the object's alpha.
/// </summary>
public class ImageTweenAlpha : UGUITweener {
	bool mCached = false;
	Material mMat;
	Light mLight;
	Image mImage;

	[Range(0f, 1f)]
	public float from = 1f;
	[Range(0f, 1f)]
	public float to = 1f;

	float mBaseIntensity = 1f;

	/// <summary>
	/// Tween's current value.
	/// </summary>
    [System.Obsolete("Use 'value' instead")]
    public float alpha { get { return this.value; } set { this.value = value; } }

	/// <summary>
	/// Looks up targets once, in priority order: Image, then Light, then the renderer's material;
	/// only the first found is used.
	/// </summary>
	void Cache ()
    {
		mCached = true;
		mImage = GetComponent<Image>();

		if (mImage == null) {
			mLight = GetComponent<Light>();
			if (mLight == null) {
				Renderer ren = GetComponent<Renderer>();
				// Reading material gives this renderer its own material instance.
				if (ren != null) mMat = ren.material;
			} else {
				// Keeps the starting intensity so the value scales it: base 2 at value 0.5 gives
				// 1.
				mBaseIntensity = mLight.intensity;
			}
		}
	}

	/// <summary>
	/// Tween's current value.
	/// </summary>

	public float value
    {
		get {
			if (!mCached) Cache();
			if (mImage != null) return mImage.color.a;
			// Without an Image or material, a light included, this reads as 1.
			return mMat != null ? mMat.color.a : 1f;
		}
		set {
			if (!mCached) Cache();
            if (mImage != null)
            {
				Color c = mImage.color;
				c.a = value;
				mImage.color = c;
			}
            else if (mMat != null)
            {
				Color c = mMat.color;
				c.a = value;
				mMat.color = c;
			}
            else if (mLight != null)
            {
				mLight.intensity = mBaseIntensity * value;
			}
		}
	}

	/// <summary>
	/// Tween the value.
	/// </summary>

	protected override void OnUpdate (float factor, bool isFinished) { value = Mathf.Lerp(from, to, factor); }

	/// <summary>
	/// Start the tweening operation.
	/// </summary>

	static public ImageTweenAlpha Begin (GameObject go, float duration, float alpha, float delay = 0f)
    {
		ImageTweenAlpha comp = UGUITweener.Begin<ImageTweenAlpha>(go, duration, delay);
		comp.from = comp.value;
		comp.to = alpha;

        // A zero or negative duration jumps straight to the end value and disables the tween.
        if (duration <= 0f)
        {
			comp.Sample(1f, true);
			comp.enabled = false;
		}
		return comp;
	}

	/// <summary>
	/// Set the 'from' value to the current one.
	/// </summary>

	public override void SetStartToCurrentValue () { from = value; }

	/// <summary>
	/// Set the 'to' value to the current one.
	/// </summary>

	public override void SetEndToCurrentValue () { to = value; }
}
