// Stand-in for 2D Toolkit (tk2d), which can't be had here: a sprite keeps the name it was set to and
// its colour, a text mesh keeps its text, and a button, while enabled, sends its message to its
// target when the mouse presses it.
using UnityEngine;

public class tk2dSprite : Component
{
	public string spriteName;
	public Vector4 color = new Vector4 (1, 1, 1, 1);

	public void SetSprite (string spriteName)
	{
		this.spriteName = spriteName;
	}
}

public class tk2dTextMesh : Component
{
	public string text = "";
}

public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;
	/// <summary>Sent with the message where set.</summary>
	public object messageArgument;

	void OnMouseDown ()
	{
		if (enabled)
			targetObject.SendMessage (messageName, messageArgument);
	}
}
