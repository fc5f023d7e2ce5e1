// Replacements for the UFPS parts that src/ calls (vp_*): the called members only, written from
// their callers in src/. Input, aiming and touch look keep the settings that the level gives them.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class vp_FPInput : MonoBehaviour
{
    public bool isCrouch;
}

public class vp_NGUICrosshair : MonoBehaviour
{
    public bool AssistedTargeting;
}

public class vp_UITouchLook : MonoBehaviour
{
    public Vector2 RotationSensitivity = new Vector2(1, 1);
}

public class vp_Touch { }

public class vp_UIControl : MonoBehaviour { }

/// <summary>The player's health: the level's video reward gives it back in full.</summary>
public class vp_FPPlayerDamageHandler : MonoBehaviour
{
    public static vp_FPPlayerDamageHandler _Instance;
    public float MaxHealth = 10;
    public float CurrentHealth = 10;

    void Awake()
    {
        _Instance = this;
    }

    public void AddHP()
    {
        CurrentHealth = MaxHealth;
    }
}

/// <summary>
/// The five contextual touch buttons. The player's events show and hide them by name; a button whose
/// state changes is faded by TweenColor.
/// </summary>
public abstract class vp_UIContextualControls : MonoBehaviour
{
    public GameObject AttackButton;
    public GameObject JumpButton;
    public GameObject ReloadButton;
    public GameObject ZoomButton;
    public GameObject RunButton;
    public float FadeDuration = 0.5f;
    protected List<vp_UIContextualControl> m_Buttons = new List<vp_UIContextualControl>();

    public class vp_UIContextualControl
    {
        public GameObject GameObject;
        public bool Active;
        public vp_NGUITween.Handle Handle = new vp_NGUITween.Handle();

        public vp_UIContextualControl(GameObject obj, bool active = false)
        {
            GameObject = obj;
            Active = active;
        }
    }

    protected virtual void Start()
    {
        SetupButtons();
    }

    protected abstract void SetupButtons();

    protected abstract void TweenColor(vp_UIContextualControl button, bool active);

    public void ShowControl(string buttonName)
    {
        SetControl(buttonName, true);
    }

    public void HideControl(string buttonName)
    {
        SetControl(buttonName, false);
    }

    void SetControl(string buttonName, bool active)
    {
        foreach (vp_UIContextualControl b in m_Buttons)
            if (b.GameObject.name == buttonName && b.Active != active)
            {
                b.Active = active;
                TweenColor(b, active);
            }
    }
}
