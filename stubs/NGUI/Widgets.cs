// Replaces NGUI (the Unity UI package) with the few widgets the scripts use: labels hold their text,
// sprites their sprite name, the scroll bar a value in 0..1, the camera the selected object.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled, Filled }
	public string spriteName;
	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UIScrollBar : MonoBehaviour
{
	float mValue;
	public float scrollValue { get { return mValue; } set { mValue = Mathf.Clamp(value, 0, 1); } }
}

public class UIDraggablePanel : MonoBehaviour { }

public class UICamera : MonoBehaviour
{
	public static GameObject selectedObject;
}
