// Stand-in for the NGUI widgets the scripts touch: labels, sprites, a slider and the rotation tween.
using UnityEngine;

public class UILabel : MonoBehaviour
{
    public string text = "";
}

public class UISprite : MonoBehaviour
{
    public string spriteName = "";
}

public class UISlider : MonoBehaviour { }

public class TweenRotation : MonoBehaviour
{
    public bool forward;

    public void Play() => forward = true;
    public void PlayReverse() => forward = false;
}
