// Stand-in for NGUI's widgets: components that hold what a sprite or a label shows; nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
    public string spriteName;
    public Color color = new Color { r = 1, g = 1, b = 1, a = 1 };
}

public class UILabel : MonoBehaviour
{
    public string text;
}
