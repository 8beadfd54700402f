using UnityEngine;

// Animates a texture atlas by offsetting the texture inside the material by 
// an amount based on the current time.  The texture atlas is defined by uvTileX and uvTileY, 
// so if a material has a 4x4 texture atlas it would be defined like this:
// uvTileX = 4; 
// uvTileY = 4;
//
// The final value of the animation is based on the total number of tiles.  The speed at which the
// animation plays is defined by framesPerSecond.
public class AnimationUV : MonoBehaviour {
	
	// The number of columns in the texture 
	public int uvTileX;
	
	// The number of rows in the texture
	public int uvTileY;
	
	// The number of frames that will play per second
	public int framesPerSecond = 10;


	/// <summary>
	/// The frame comes from Time.time, so all instances with equal settings show the same tile at
	/// once. uvTileX and uvTileY must be positive.
	/// </summary>
	void Update () {
		
		// Calculate index
		float index = Time.time * framesPerSecond;
		// repeat when exhausting all cells
		index %= uvTileX * uvTileY;
		
		// Size of every cell
		float sizeX = 1.0f / uvTileX;
		float sizeY = 1.0f / uvTileY;
		Vector2 size = new Vector2( sizeX, sizeY );
		
		// horizontal and vertical index
		float uIndex = Mathf.Floor( index % uvTileX );
		// For a 4x4 atlas at 10 fps and 1.3 s, index 13 gives column 1, row 3, and offset (0.25,
		// 0).
		float vIndex = Mathf.Floor( index / uvTileX );
		
		// build offset
		// v coordinate is the bottom of the image in opengl so we need to invert.
		Vector2 offset = new Vector2( uIndex * size.x, 1.0f - size.y - vIndex * size.y );
		
		renderer.material.SetTextureOffset( "_MainTex", offset );
	}
}
