using UnityEngine;

/// <summary>
/// NGUI implementation of vp_UIContextualControls
/// </summary>
public class vp_UIContextualControlsNGUI : vp_UIContextualControls
{
	/// <summary>
	/// this class adds only a typed reference to the UISprite of each
	/// button prefab for easy tweening access
	/// </summary>
	public class vp_UIContextualControlNGUI : vp_UIContextualControl
	{
		/// <summary>
		/// Stays null when the button has no UISprite child, and TweenColor then skips it.
		/// </summary>
		public UISprite Sprite = null;

		public vp_UIContextualControlNGUI(GameObject obj, bool active = false)
			: base(obj, active)
		{
			Sprite = obj.GetComponentInChildren<UISprite>();
			if (Sprite != null)
			{
				// Color is a struct, so it is copied, changed and assigned back. Alpha is 1 when
				// active and 0 when not, so the first frame already matches without a fade.
				Color c = Sprite.color;
				c.a = active ? 1 : 0;
				Sprite.color = c;
			}
		}
	}

	/// <summary>
	/// this method sets up all our buttons (vp_UIContextualControlNGUI instances)
	/// NOTE: the order that we create the buttons in decides the initial layer order
	/// which they will have when we start running the game. (tip: this can be changed
	/// at runtime as well)
	/// </summary>
	protected override void SetupButtons()
	{
		// no need for this method to do anything if our buttons have already been created
		if (m_Buttons.Count > 0)
			return;

		// Jump and Run start visible; Attack, Reload and Zoom start hidden.
		m_Buttons.Add(new vp_UIContextualControlNGUI(AttackButton, false));
		m_Buttons.Add(new vp_UIContextualControlNGUI(JumpButton, true));
		m_Buttons.Add(new vp_UIContextualControlNGUI(ReloadButton, false));
		m_Buttons.Add(new vp_UIContextualControlNGUI(ZoomButton, false));
		m_Buttons.Add(new vp_UIContextualControlNGUI(RunButton, true));
	}

	/// <summary>
	/// this method fades the sprite color of the referenced button
	/// </summary>
	protected override void TweenColor(vp_UIContextualControls.vp_UIContextualControl button, bool active)
	{
		// The cast assumes every entry was created by SetupButtons.
		vp_UIContextualControlNGUI b = (vp_UIContextualControlNGUI)button;
		if (b == null)
			return;
		UISprite s = b.Sprite;
		if (s == null)
			return;

		// Only alpha is faded: 1 shows the button and 0 hides it, over FadeDuration.
		vp_NGUITween.FadeTo(s, active ? 1 : 0, FadeDuration, button.Handle);
	}

}
