/*
 * Holds a level number, which is -1 until SetLevel runs, and draws it as an age label near the
 * object, flipping screen y for GUI.
 */
using UnityEngine;

public class LevelInfo : MonoBehaviour
{
	private int level = -1;

	public int Level
	{
		get
		{
			return this.level;
		}
	}

	public void SetLevel(int lvl)
	{
		this.level = lvl;
	}

	private void OnGUI()
	{
		Vector3 screenPos = Camera.main.WorldToScreenPoint(transform.position);
		GUI.Label(new Rect(10f, Screen.height - screenPos.y, 100f, 30f), "Age: " + this.level.ToString());
	}
}
