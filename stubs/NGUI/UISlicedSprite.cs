// Stand-in for the NGUI plug-in's UISlicedSprite: only what UITiledSprite uses.
using UnityEngine;

public class UISlicedSprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled, Filled }

	public virtual Type type { get { return Type.Sliced; } }
}
