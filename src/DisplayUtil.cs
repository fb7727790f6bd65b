/*
 * Tints NGUI sprites black or white as a grey/normal switch, toggles yellow buttons between two
 * sprite and label color sets, and gives labels a flat grey gradient. The Color fields hold the
 * label outline and text colors for the enabled and greyed button states.
 */
using UnityEngine;

public class DisplayUtil
{
    private static Color enable_outline = new Color(0.97265f, 0.91406f, 0.41016f);

    private static Color enable_color = new Color(0.4883f, 0.1172f, 0.0039f);

    private static Color grey_outline = new Color(0.87109f, 0.87109f, 0.87109f);

    private static Color grey_color = new Color(0.21484f, 0.21484f, 0.21484f);

    public static void setGreyFilter(UISprite sprite, bool isGrey)
    {
        if (isGrey)
        {
            sprite.color = Color.black;
        }
        else
        {
            sprite.color = Color.white;
        }
    }

    /// <summary>
    /// With includeChild, GetComponentsInChildren also returns the root's own sprite, so the root
    /// is set a second time with the same value.
    /// </summary>
    public static void setGreyFilter(GameObject go, bool isGrey, bool includeChild)
    {
        UISprite component = go.GetComponent<UISprite>();
        if ((bool)component)
        {
            setGreyFilter(component, isGrey);
        }
        if (includeChild)
        {
            UISprite[] componentsInChildren = go.GetComponentsInChildren<UISprite>();
            for (int i = 0; i < componentsInChildren.Length; i++)
            {
                setGreyFilter(componentsInChildren[i], isGrey);
            }
        }
    }

    /// <summary>
    /// Returns without any change when the button has no child label. Otherwise the sprite name and
    /// the label outline and text colors switch together.
    /// </summary>
    public static void setYellowBtnEnable(UIButton btn, bool enable)
    {
        UILabel componentInChildren = btn.gameObject.GetComponentInChildren<UILabel>();
        UISprite component = btn.GetComponent<UISprite>();
        if (!(componentInChildren != null))
        {
            return;
        }
        if (enable)
        {
            component.spriteName = "btn_yellow_four";
            componentInChildren.effectColor = enable_outline;
            componentInChildren.color = enable_color;
        }
        else
        {
            component.spriteName = "btn_yellow04";
            componentInChildren.effectColor = grey_outline;
            componentInChildren.color = grey_color;
        }
    }

    /// <summary>
    /// Top and bottom share one color, so the gradient renders as a flat light grey with a black
    /// effect.
    /// </summary>
    public static void setGrey(UILabel label)
    {
        label.gradientTop = new Color(0.7734f, 0.7734f, 0.7734f);
        label.gradientBottom = new Color(0.7734f, 0.7734f, 0.7734f);
        label.effectColor = Color.black;
    }
}
