// Stand-in for the NGUI interface kit: not NGUI; written from the calls the game makes.
// Types the game names only in XluaConfig's typeof lists: empty.
using UnityEngine;

public class AnimatedAlpha : MonoBehaviour { }
public class AnimatedColor : MonoBehaviour { }
public class AnimatedWidget : MonoBehaviour { }
public class NGUIDebug : MonoBehaviour { }
public class SpringPosition : MonoBehaviour { }
public class UI2DSprite : UIBasicSprite { }
public class UI2DSpriteAnimation : MonoBehaviour { }
public class UIAnchor : MonoBehaviour { }
public class UIButtonScale : MonoBehaviour { }
public class UICenterOnChild : MonoBehaviour { }
public class UICenterOnClick : MonoBehaviour { }
public class UIColorPicker : MonoBehaviour { }
public class UIGeometry { }
public class UILocalize : MonoBehaviour { }
public class UIOrthoCamera : MonoBehaviour { }
public class UIPlaySound : MonoBehaviour { }
public class UIScrollBar : UIProgressBar { }
public class UISpriteAnimation : MonoBehaviour { }
public class UIStretch : MonoBehaviour { }
public class UITooltip : MonoBehaviour { }
public class UIViewport : MonoBehaviour { }
