using UnityEngine;

/// <summary>
/// Tiled sliced sprite.
/// </summary>

[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
	/// <summary>
	/// UI sprite type.
	/// </summary>

	public override Type type { get { return Type.Tiled; } }
}
