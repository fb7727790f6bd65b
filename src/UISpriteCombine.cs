using UnityEngine;

[RequireComponent(typeof(UIWidget))]
[ExecuteInEditMode]
public class UISpriteCombine : MonoBehaviour
{
	public UISprite sprite;
	/// <summary>
	/// Holds the pieces being drawn: slot 0 is set to the source sprite by createByCount, and the
	/// other slots are child sprites named part1, part2 and so on.
	/// </summary>
	private UISprite[] _parts = new UISprite[COUNT];

	/// <summary>
	/// Indexed by part number: i % 2 picks the horizontal side and i / 2 the vertical one, so each
	/// part's pivot faces the shared centre.
	/// </summary>
	static readonly UIWidget.Pivot[] PIVOTS_FOURSIDE = new UIWidget.Pivot[] {
		UIWidget.Pivot.BottomRight,UIWidget.Pivot.BottomLeft,
		UIWidget.Pivot.TopRight,UIWidget.Pivot.TopLeft
	};
	static readonly UIWidget.Pivot[] PIVOTS_LEFTRIGHT = new UIWidget.Pivot[] {
		UIWidget.Pivot.Right,UIWidget.Pivot.Left
	};


	public enum Type
	{
		FourSide = 0,
		LeftRight = 1
	}

	const int COUNT = 4;
	[SerializeField]
	bool _refreshNow;
	public bool refreshNow
	{
		get { return _refreshNow; }
		// Works like a button: assigning true runs refresh, but the value is never stored, so the
		// serialized field keeps whatever it had.
		set { if (value) refresh(); }
	}
	public bool RefreshOnSizeChanged = false;

	[SerializeField]
	[HideInInspector]
	private int _combineType;
	public Type combineType
	{
		get { return (Type)_combineType; }
		// Only a real change of type sets _refreshNow and rebuilds the parts.
		set { if (_combineType != (int)value) { _combineType = (int)value; _refreshNow = true; refresh(); } }
	}


	UIWidget _widget;

	int oldWidth;
	int oldHeight;

	[SerializeField]
	bool _snap;


	[SerializeField]
	[HideInInspector]
	private int _spriteTypeInt;
	[SerializeField]
	private UIBasicSprite.Type _spriteType;



	public string spriteName
	{
		get
		{
			if (sprite == null)
				sprite = _parts[0].GetComponent<UISprite>();
			return sprite.spriteName;
		}
		set
		{
			for (int i = 0; i < _parts.Length; i++)
			{
				if (_parts[i] != null)
					_parts[i].spriteName = value;
			}
		}
	}


	public string Atlas
	{
		set
		{
			IconMananger.instance.loadIcon(sprite, value, sprite.spriteName);
			refresh();
		}
	}


	[ContextMenu("refresh")]
	public void refresh()
	{
		if (sprite == null) return;

		if (_combineType == (int)Type.FourSide)
		{
			updateFourside();
		}

		if (_combineType == (int)Type.LeftRight)
		{
			updateLeftRight();
		}
	}


	private void updateFourside()
	{
		// Sizes are set after createByCount because copySpriteInfo gives every part the source
		// sprite's full size.
		createByCount(COUNT);

		for (int i = 0; i < COUNT; i++)
		{
			_parts[i].transform.parent = transform;
			_parts[i].pivot = PIVOTS_FOURSIDE[i];
			_parts[i].flip = (UIBasicSprite.Flip)i;
			// Each quadrant is half the widget in each direction; for example, a 100x60 widget
			// gives four 50x30 parts.
			_parts[i].width = Mathf.RoundToInt(widget.width / 2f);
			_parts[i].height = Mathf.RoundToInt(widget.height / 2f);
			// Offsets for i = 0..3 are (0.25,-0.25), (-0.25,-0.25), (0.25,0.25) and (-0.25,0.25),
			// so each part sits in its own corner around the origin.
			_parts[i].transform.localPosition = new Vector3(0.25f + (i % 2) * -0.5f, -0.25f + (i / 2) * 0.5f);
		}
	}

	private void updateLeftRight()
	{
		createByCount(2);
		for (int i = 0; i < 2; i++)
		{
			_parts[i].pivot = PIVOTS_LEFTRIGHT[i];
			// Index 0 gets flip value 0 and index 1 gets flip value 1, so the right half is a
			// mirror of the left.
			_parts[i].flip = (UIBasicSprite.Flip)i;
			_parts[i].width = Mathf.RoundToInt(widget.width / 2f);
			_parts[i].height = widget.height;
			_parts[i].transform.localPosition = new Vector3(i == 0 ? 0.25f : -0.25f, 0.0f);
		}
	}


	/// <summary>
	/// Fills slots 0..count-1 by reusing existing partN children or cloning the source sprite, then
	/// destroys the objects in the remaining slots.
	/// </summary>
	private void createByCount(int count)
	{
		for (int i = 0; i < count; i++)
		{
			if (i == 0)
			{
				_parts[0] = sprite;
			}
			else if (_parts[i] == null)
			{
				Transform trans = transform.Find(string.Format("part{0}", i));
				if (trans != null)
				{
					_parts[i] = TransformUtil.getComponentAddIfNone<UISprite>(trans.gameObject, true);
				}
				else
				{
					GameObject clone = NGUITools.AddChild(gameObject, sprite.gameObject);
					_parts[i] = clone.GetComponent<UISprite>();
				}
			}

			_parts[i].gameObject.SetActive(true);
			_parts[i].name = string.Format("part{0}", i);
			_parts[i].transform.parent = transform;
			_parts[i].keepAspectRatio = UIWidget.AspectRatioSource.Free;
			copySpriteInfo(sprite, _parts[i]);
		}


		for (int i = count; i < _parts.Length; i++)
		{
			if (_parts[i] != null)
			{
				// The component runs in edit mode, where Destroy cannot be used, so
				// DestroyImmediate is called outside play mode.
				if (Application.isPlaying)
					Destroy(_parts[i].gameObject);
				else
					DestroyImmediate(_parts[i].gameObject);
			}
		}
	}

	private void copySpriteInfo(UISprite from, UISprite to)
	{
		to.width = from.width;
		to.height = from.height;
		to.color = from.color;
		to.spriteName = from.spriteName;
		to.transform.localScale = from.transform.localScale;
		to.transform.localEulerAngles = from.transform.localEulerAngles;
	}




	void Start()
	{
	  refresh();
	}
	

	public UIWidget widget
	{
		get
		{
			if (!_widget)
			{
				_widget = GetComponent<UIWidget>();
			}
			return _widget;
		}
	}



	public void snap()
	{
		// The target size comes from the sprite's entry in its atlas.
		UISpriteData spriteData = sprite.atlas.GetSprite(sprite.spriteName);

		if (_combineType == (int)Type.LeftRight)
		{
			// For example, a 32x20 atlas sprite gives a 64x20 widget, so each half shows it at its
			// native size.
			widget.width = spriteData.width * 2;
			widget.height = spriteData.height;
		}

		if (_combineType == (int)Type.FourSide)
		{
			widget.width = spriteData.width * 2;
			widget.height = spriteData.height * 2;
		}


		// Records the snapped size in oldWidth and oldHeight.
		oldWidth = widget.width;
		oldHeight = widget.height;

		refresh();
	}
	

	public UIBasicSprite.Type spriteType
	{
		get
		{
			return (UIBasicSprite.Type)_spriteTypeInt;
		}
		set
		{
			_spriteTypeInt = (int)value;
			_spriteType = value;
			// refresh runs first so the parts exist before setSpriteType gives them the type,
			// which copySpriteInfo does not copy.
			refresh();
			setSpriteType();
		}
	}

	public void setSpriteType()
	{
		for (int i = 0; i < _parts.Length; i++)
		{
			if (_parts[i] != null)
			{
				_parts[i].type = _spriteType;
			}
		}
	}

	public Color Color
	{
		get
		{
			// Reads the colour from the source sprite slot, or white if that slot has not been
			// filled yet.
			if (_parts[0])
			{
				return _parts[0].color;
			}
			return Color.white;

		}
		set
		{
			for (int i = 0; i < _parts.Length; i++)
			{
				if (_parts[i] != null)
					_parts[i].color = value;
			}
		}
	}
}
