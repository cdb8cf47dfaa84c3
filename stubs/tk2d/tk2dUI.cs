// Stand-ins for 2D Toolkit's UI: items that raise touch events, the UI manager, and the drag item. Touches come
// from the host through UnityEngine.Engine (Press, Drag, Release, Tap).
using System;
using UnityEngine;

public struct tk2dUITouch
{
	public Vector2 position;
}

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnDown;
	public event Action OnRelease;
	public event Action OnClick;
	internal tk2dUITouch touch;
	internal bool pressed;

	public tk2dUITouch Touch { get { return touch; } }

	internal void RaiseDown() { if (OnDown != null) OnDown(); }
	internal void RaiseRelease() { if (OnRelease != null) OnRelease(); }
	internal void RaiseClick() { if (OnClick != null) OnClick(); }
}

public class tk2dUIBaseItemControl : MonoBehaviour
{
	public tk2dUIItem uiItem;
}

/// <summary>Raises OnInputUpdate every frame, for the items being dragged.</summary>
public class tk2dUIManager : MonoBehaviour
{
	static tk2dUIManager instance;

	public event Action OnInputUpdate;

	public static tk2dUIManager Instance__NoCreate { get { return instance ? instance : null; } }

	public static tk2dUIManager Instance
	{
		get { return Instance__NoCreate ?? new GameObject("tk2dUIManager").AddComponent<tk2dUIManager>(); }
	}

	void Awake() { instance = this; }

	void Update() { if (OnInputUpdate != null) OnInputUpdate(); }

	/// <summary>The camera that sees the control: here the main camera.</summary>
	public Camera GetUICameraForControl(GameObject go) { return Camera.main; }
}

/// <summary>An item that follows the finger while pressed.</summary>
public class tk2dUIDragItem : tk2dUIBaseItemControl
{
	bool dragging;
	Vector3 offset;

	void OnEnable()
	{
		if (uiItem) {
			uiItem.OnDown += ButtonDown;
			uiItem.OnRelease += ButtonRelease;
		}
	}

	void OnDisable()
	{
		if (uiItem) {
			uiItem.OnDown -= ButtonDown;
			uiItem.OnRelease -= ButtonRelease;
		}
		ButtonRelease();
	}

	public void ButtonDown()
	{
		if (!dragging) tk2dUIManager.Instance.OnInputUpdate += UpdatePosition;
		dragging = true;
		offset = transform.position - Finger();
	}

	void ButtonRelease()
	{
		if (dragging && tk2dUIManager.Instance__NoCreate != null) tk2dUIManager.Instance.OnInputUpdate -= UpdatePosition;
		dragging = false;
	}

	void UpdatePosition() { transform.position = Finger() + offset; }

	Vector3 Finger()
	{
		Camera cam = tk2dUIManager.Instance.GetUICameraForControl(gameObject);
		Vector2 p = uiItem.Touch.position;
		Vector3 world = cam.ScreenToWorldPoint(new Vector3(p.x, p.y, transform.position.z - cam.transform.position.z));
		return new Vector3(world.x, world.y, transform.position.z);
	}
}

/// <summary>Swaps an up and a down sprite as it is pressed: art, so nothing here.</summary>
public class tk2dUIUpDownButton : MonoBehaviour { }
