// Stand-in for the NGUI interface package: only the fields and methods that src/ calls. No tween animates here.
using UnityEngine;

public class UIButton : MonoBehaviour
{
	public bool isEnabled = true;
}

public class UIBasicSprite : MonoBehaviour
{
	public enum Flip
	{
		Nothing,
		Horizontally,
	}

	public float alpha = 1f;
	public float fillAmount;
	public Flip flip;
}

public class UISprite : UIBasicSprite
{
	public string spriteName;
}

public class UITexture : UIBasicSprite
{
}

public class UIDragObject : MonoBehaviour
{
}

public class UITweener : MonoBehaviour
{
	public float duration = 1f;
	public float tweenFactor;

	public void ResetToBeginning()
	{
		tweenFactor = 0f;
	}
}

public class TweenPosition : UITweener
{
}

public class TweenRotation : UITweener
{
	public Vector3 to;
}

public class TweenScale : UITweener
{
}
