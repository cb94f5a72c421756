// Replacement for the NGUI library's widgets (UISprite, UISlicedSprite, UILabel, UIInput, UISlider),
// which can't be had here: only the members the game's scripts use. NGUI's camera, which turns a
// touch into OnPress, is the player program's part.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public enum Type { Simple, Sliced, Tiled, Filled }

	public virtual Type type { get { return Type.Simple; } }
}

public class UISlicedSprite : UISprite
{
	public override Type type { get { return Type.Sliced; } }
}

public class UILabel : MonoBehaviour
{
	string shown = "";

	/// <summary>A new text is written out, as the player would see it.</summary>
	public string text
	{
		get { return shown; }
		set
		{
			if (shown == value) return;
			shown = value;
			Engine.Log(name + " reads \"" + value + "\"");
		}
	}
}

/// <summary>The text field; the player program types into it.</summary>
public class UIInput : UILabel { }

public class UISlider : MonoBehaviour
{
	float value = 1f;

	/// <summary>From 0 to 1; the player program sets it.</summary>
	public float sliderValue
	{
		get { return value; }
		set { this.value = Mathf.Clamp(value, 0f, 1f); }
	}
}
