using UnityEngine;

public class fadeOutText : MonoBehaviour 
{
	private float fadeSpeed = .01f;
	private bool fadeIn;
	private bool fadeOut;
	private float maxAlpha = 1.0f; // Maximum alpha level of the text.  
	private float minAlpha;
	
	private Color color;
	// Use this for initialization
	void Start () 
	{
		fadeOut = true;
	}

	/// <summary>
	/// Caches the colour before Start so FadeOut always edits a stored value.
	/// </summary>
	void Awake()
	{
		color = renderer.material.color;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Written back every frame, so alpha changes from FadeOut appear. From alpha 1, 100 calls
		// reach 0.
		if(fadeOut)
		{
			FadeOut();
		}
		renderer.material.color = color;

	}
	void FadeOut()
	{
		color.a -= fadeSpeed;
	}
}
