// A small working replacement for the touch-controls helper: reads the touches the host sets in Input.
using UnityEngine;

public class TouchScreenVal {
	readonly Rect area;
	public TouchScreenVal(Rect area) { this.area = area; }

	/// <summary>For the first touch inside the area, its offset from the area's centre over half the area's size,
	/// each axis from -1 to 1; zero when no touch is inside.</summary>
	public Vector2 OnTouchDirection() {
		foreach (Touch touch in Input.touches) {
			float x = (touch.position.x - area.x) / area.width, y = (touch.position.y - area.y) / area.height;
			if (x >= 0 && x <= 1 && y >= 0 && y <= 1) return new Vector2(x * 2 - 1, y * 2 - 1);
		}
		return Vector2.zero;
	}
}
