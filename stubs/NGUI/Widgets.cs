// Stand-in for NGUI's widgets, written from their callers: UIWidget (size, color, worldCorners),
// UILabel, UISprite, UITexture, UIInput, UIRoot (scales the screen so it spans world y -1..1),
// UIButton with its onClick list, and EventDelegate, which calls a method by name.
using System.Collections.Generic;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public int width = 100, height = 100;
	public Color color = new Color(1f, 1f, 1f, 1f);

	/// <summary>The four corners in world space, around the widget's position.</summary>
	public Vector3[] worldCorners
	{
		get
		{
			Vector3 p = transform.position;
			Matrix4x4 m = transform.worldToLocalMatrix;
			float hw = width * 0.5f / m.scale.x, hh = height * 0.5f / m.scale.y;
			return new[] { new Vector3(p.x - hw, p.y - hh, p.z), new Vector3(p.x - hw, p.y + hh, p.z), new Vector3(p.x + hw, p.y + hh, p.z), new Vector3(p.x + hw, p.y - hh, p.z) };
		}
	}
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public class UITexture : UIWidget
{
	public Texture mainTexture;

	/// <summary>Takes the picture's size.</summary>
	public void MakePixelPerfect()
	{
		if (mainTexture == null) return;
		width = mainTexture.width;
		height = mainTexture.height;
	}
}

public class UIInput : MonoBehaviour
{
	public UILabel label;
	string mValue = "";

	/// <summary>The typed text, shown by its label.</summary>
	public string value
	{
		get { return mValue; }
		set { mValue = value ?? ""; if (label != null) label.text = mValue; }
	}
}

public class UIRoot : MonoBehaviour
{
	int mManualHeight = 720;

	/// <summary>The screen's height in UI units; the root is scaled by 2 / manualHeight.</summary>
	public int manualHeight
	{
		get { return mManualHeight; }
		set { mManualHeight = value; transform.localScale = Vector3.one * (2f / value); }
	}
}

public class UIButton : MonoBehaviour
{
	public List<EventDelegate> onClick = new List<EventDelegate>();

	void OnClick()
	{
		BoxCollider2D box = GetComponent<BoxCollider2D>();
		if (enabled && (box == null || box.enabled)) EventDelegate.Execute(onClick);
	}
}

public class EventDelegate
{
	readonly MonoBehaviour target;
	readonly string methodName;

	public EventDelegate(MonoBehaviour target, string methodName) { this.target = target; this.methodName = methodName; }

	public void Execute() { if (target != null) Player.Call(target, methodName, null); }

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}
