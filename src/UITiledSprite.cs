using UnityEngine;

/// <summary>
/// Tiled Sprite.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// Inherits everything from UISlicedSprite but reports Tiled as its type.
	/// </summary>
	override public Type type { get { return Type.Tiled; } }
}
