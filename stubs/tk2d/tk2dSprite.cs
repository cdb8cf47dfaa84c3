// Stand-ins for 2D Toolkit's sprite and text mesh. Nothing is drawn; a sprite keeps its collection's names (art:
// the host gives them in id order), its id, color and scale.
using System.Collections.Generic;
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	/// <summary>The names of the sprite's collection, in id order; a name first set here joins it.</summary>
	public List<string> spriteNames = new List<string>();
	int id;
	public Color color = Color.white;
	public Vector3 scale = new Vector3(1, 1, 1);

	public int spriteId { get { return id; } }

	public void SetSprite(string name)
	{
		if (!spriteNames.Contains(name)) spriteNames.Add(name);
		id = spriteNames.IndexOf(name);
	}

	public void SetSprite(int newSpriteId) { id = newSpriteId; }
}

public class tk2dTextMesh : MonoBehaviour
{
	public string text = "";
}
