/*
 * Scrolls one material's texture by adding uvAnimationRate times frame time to an offset each
 * frame, applying it only while the renderer is enabled.
 */
using UnityEngine;

public class ScrollBehaviour : MonoBehaviour 
{
	public Vector2 uvAnimationRate = new Vector2( 1.0f, 0.0f );
	public string textureName = "_MainTex";
	public int materialIndex;
	Vector2 uvOffset = Vector2.zero;
	void LateUpdate() 
	{
		uvOffset += ( uvAnimationRate * Time.deltaTime );
		if(renderer.enabled)
		{
			renderer.materials[materialIndex].SetTextureOffset( textureName, uvOffset );
		}
	}
}
