/*
 * Scrolls the main texture of one material to animate water. Each frame it adds uvAnimationRate
 * per second to an offset that keeps growing, and it keeps advancing while the renderer is hidden.
 */
using UnityEngine;

public class MovingWater : MonoBehaviour {

	public Vector2 uvAnimationRate = new Vector2( 20.0f, 20.0f );
	public int materialIndex;
	private Vector2 uvOffset = Vector2.zero;
	private Renderer waterRenderer;

	void Awake()
	{
		waterRenderer = GetComponent<Renderer>();
	}

	void LateUpdate() 
	{
		uvOffset += ( uvAnimationRate * Time.deltaTime );

		if(waterRenderer.enabled)
		{
			waterRenderer.materials[materialIndex].SetTextureOffset( "_MainTex", uvOffset );
		}
	}
}
