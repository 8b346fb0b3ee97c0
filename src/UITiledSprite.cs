using UnityEngine;

/// <summary>
/// Tiled sprite. An alternative to a UITiledTexture if you will.
/// </summary>
[ExecuteInEditMode]
public class UITiledSprite : UISlicedSprite
{
    /// <summary>
    /// UISprite's type is the sprite's type.
    /// </summary>

    public override Type type { get { return Type.Tiled; } }
}
