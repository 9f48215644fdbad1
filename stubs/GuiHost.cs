// The host side of the IMGUI stand-in: each frame's GUI pass, and clicking a listed control.
using UnityEngine;

namespace StandIn
{
	public static partial class Host
	{
		static partial void BeginGui() { GUI.BeginPass(); }

		static partial void ResetGui() { GUI.Reset(); }

		/// <summary>Puts the mouse on the control's centre and presses and releases button 0, over two frames.</summary>
		public static void Click(GUIControl control)
		{
			Rect r = control.rect;
			Input.mousePosition = new Vector3(r.x + r.width / 2, Screen.height - (r.y + r.height / 2), 0);
			Input.SetMouseButton(0, true);
			Frame();
			Input.SetMouseButton(0, false);
			Frame();
		}
	}
}
