/*
 * Shows text on an NGUI label with inline sprites. Each motion code found in the text is swapped
 * for placeholder characters and the label is laid out. A pooled sprite object is then placed over
 * each placeholder. Motions come from a ParamMono component, from the Inspector, or from a default
 * set built in Awake. setText keeps the raw text and tracks where each placeholder lands in the
 * rewritten string. It then reads NGUI's approximate character positions to place the sprites
 * under spriteParent, or under the label's parent when spriteParent is unset.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Text;

public class RichText : MonoBehaviour
{
	public const string CLS_NAME = "RichText";
	public RichTextMotion[] motions = new RichTextMotion[0];
	public GameObject motionSprite;
	public UILabel label;

    public GameObject spriteParent;

	public string _rText = string.Empty;
	public bool bbccode = true;
	/// <summary>
	/// Sprite objects spawned by the last setText call; the next call returns them to the pool.
	/// </summary>
	private List<GameObject> _motionObjs = new List<GameObject>();
	/// <summary>
	/// One list per entry of motions, in the same order, holding the character indexes of that
	/// motion's placeholders in the final label text.
	/// </summary>
	private List<List<int>> _motionsIdxs = new List<List<int>>();
	private string bcRegStr = @"\[[0-9a-f]{6}\](.*?)\[-\]";
	/// <summary>
	/// Static scratch buffers shared by every instance and cleared at the start of each setText.
	/// </summary>
	private static BetterList<Vector3> mTempVerts = new BetterList<Vector3>();
	private static BetterList<int> mTempIndices = new BetterList<int>();
	public static string placChar = Convert.ToChar(12288).ToString();

	void Awake ()
	{
		// Runs first, so a label set through the ParamMono takes precedence over the component
		// lookup below.
		initByParam ();

		if (label == null) {
			label = gameObject.GetComponent<UILabel> ();
		}
		// With no configured motions, builds 17 defaults using motionSprite: codes #10 to #26,
		// sprites face_10 to face_26, space count 4 and a one-character placeholder.
		if (motions != null && motions.Length <= 0) {
			motions = new RichTextMotion[17];
			int startIdx = 10;
			for (int i = 0; i < motions.Length; i ++) {
				motions [i] = new RichTextMotion (motionSprite, "#" + startIdx, "face_" + startIdx, 4, "　");
				startIdx ++;
			}
		}
	}

	void initByParam ()
	{
		ParamMono param = ParamMono.getParamMono (gameObject, CLS_NAME, false);
		if (param != null) {
			List<RichTextMotion> tmotions = new List<RichTextMotion> ();
			// Each kps entry keyed mt supplies gObjArr[0] as the prefab and arrStrValue as code,
			// sprite name, space count and placeholder, in that order.
			for (int i = 0; i < param.kps.Length; i ++) {
				ParamMonoKPData kpd = param.kps [i];
				if (kpd.key == "mt") {
					RichTextMotion tmotion = new RichTextMotion (kpd.gObjArr [0], kpd.arrStrValue [0], kpd.arrStrValue [1], Convert.ToInt32 (kpd.arrStrValue [2]), kpd.arrStrValue [3]);
					tmotions.Add (tmotion);
				}
			}
			// Replaces any Inspector motions; if there are no mt entries the array is empty and
			// Awake falls back to the defaults.
			motions = tmotions.ToArray ();
            this.bbccode = param.boolArr[0];
            if (param.gObjs[0] != null)
            {
                motionSprite = param.gObjs[0];
            }
            if (param.gObjs[1] != null)
            {
                label = param.gObjs[1].GetComponent<UILabel>();
            }
            if (param.gObjs[2] != null)
            {
                this.spriteParent = param.gObjs[2];
            }
		}
	}


	[ContextMenu("updateLable")]
	public void updateLabel ()
	{
		setText (_rText);
	}

	public void setText (string mes)
	{
		_rText = mes;
		if (label == null) {
			return;
		}

		if (motions.Length <= 0) {
			if (label != null) {
				label.text = mes;
			}
			return;
		}

		mTempVerts.Clear ();
		mTempIndices.Clear ();
		for (int i = 0; i < _motionObjs.Count; i ++) {
			PoolObjManager.recycleGameObj (_motionObjs [i]);
		}
		_motionObjs.Clear ();
		_motionsIdxs.Clear ();
		string tmes = mes;
		label.text = mes;
		// Configures NGUIText from the label before StripSymbols and the later measuring use it.
		label.UpdateNGUIText ();
		if (bbccode) {
			// With BBCode on, markup is stripped so that the indexes below refer to visible
			// characters.
			mes = NGUIText.StripSymbols (mes);
		}
		// Each motion adds a position list even when it is skipped, which keeps _motionsIdxs
		// aligned with motions by index.
		for (int motionIdx = 0; motionIdx < motions.Length; motionIdx++) {
			List<int> posList = new List<int> ();
			_motionsIdxs.Add (posList);
			RichTextMotion motion = motions [motionIdx];
			if (string.IsNullOrEmpty (motion.code)) {
				continue;
			}
			if (motion.motionPrefab == null) {
				continue;
			}
			if (motion.spaceCount <= 0) {
				continue;
			}
			int codeLength = motion.code.Length;
			string t_placStr = motion.placeStr;
			if (string.IsNullOrEmpty (t_placStr)) {
				t_placStr = getSpaceStr (motion.spaceCount);
			}

			// spaceCount is overwritten with the actual placeholder length; the sprite centring
			// below depends on it.
			motion.spaceCount = t_placStr.Length;
			int offset = motion.spaceCount - codeLength;
			int idx = mes.IndexOf (motion.code);
			int allOffset = 0;
			// Positions are tracked in the rewritten string. For code #10 with a one-character
			// placeholder the offset is -2, so in a#10b#10 the hits at 1 and 5 are stored as 1 and
			// 3. offsetIdx also shifts positions already recorded by earlier motions that lie
			// after each hit.
			while (idx >= 0) {
				posList.Add (idx + allOffset);
				offsetIdx (idx + 1 + allOffset, offset);
				idx = mes.IndexOf (motion.code, idx + codeLength);
				allOffset += offset;
			}
			mes = mes.Replace (motion.code, t_placStr);
		}

		// The label is reset here so it shows and measures the text with placeholders.
		label.text = mes;
		label.UpdateNGUIText ();
		// Fills mTempVerts with a pair of entries per printed character, read below at 2*index and
		// 2*index+1 as its left and right edges.
		NGUIText.PrintApproximateCharacterPositions (mes, mTempVerts, mTempIndices);

        GameObject parentObj = null;
        if (spriteParent == null)
        {
            parentObj = label.transform.parent.gameObject;
        }
        else
        {
            parentObj = spriteParent;
        }
        Vector3 position = Vector3.zero;
		for (int i = 0; i < _motionsIdxs.Count; i ++) {
            float width = -1;
			List<int> posList = _motionsIdxs [i];
			RichTextMotion motion = motions [i];
			for (int j = 0; j < posList.Count; j ++) {
				int idx = posList [j] << 1;
				// Stops for characters whose vertex pair lies beyond the printed vertices.
				if (idx + 1 >= mTempVerts.size) {
					break;
				}
                GameObject go = PoolObjManager.getGameObj(motion.motionPrefab, parentObj, "RichText_" + motion.motionPrefab.name);
				go.SetActive (true);

                // Width is taken from the first placeholder of this motion, and x is shifted by
                // half the placeholder run, so width 20 with spaceCount 4 gives 40.
                if (width < 0)
                {
                    int second = idx + 1;
                    width = mTempVerts[second].x - mTempVerts[idx].x;
                    position.x = width * (motion.spaceCount / 2.0f);
                }

                go.transform.localPosition = mTempVerts[idx] + label.transform.localPosition + position;
				if (!string.IsNullOrEmpty (motion.spriteName)) {
					UISprite sp = go.GetComponent<UISprite> ();
					if (sp != null) {
						sp.spriteName = motion.spriteName;
					}
				}

				_motionObjs.Add (go);
			}
		}
	}

	/// <summary>
	/// Shifts every recorded position at or after beginIdx by offset, across all motions, so
	/// indexes stay correct after a replacement changes the string length.
	/// </summary>
	void offsetIdx (int beginIdx, int offset)
	{
		if (offset == 0) {
			return;
		}
		for (int i = 0; i < _motionsIdxs.Count; i ++) {
			List<int> posList = _motionsIdxs [i];

			for (int j = posList.Count - 1; j >=0; j --) {

				if (posList [j] >= beginIdx) {
					posList [j] = posList [j] + offset;
				}
			}
		}
	}

	private string getSpaceStr (int count)
	{
		StringBuilder sb = new StringBuilder ();
		while (count > 0) {
			sb.Append (placChar);
			count--;
		}
		return sb.ToString ();
	}

	public string getSourceTxt ()
	{
		return _rText;
	}

	/// <summary>
	/// An existing code only gets its prefab, sprite name and placeholder replaced, and its
	/// spaceCount is left as is. A new code grows the array by one.
	/// </summary>
	public void addMotion (GameObject prefab, string tcode, string tspriteName, int tspaceCount, string placeStr)
	{
		if (string.IsNullOrEmpty (tcode)) {
			Debug.LogError ("code is null");
			return;
		}
		RichTextMotion ttMotion = getMotionByCode (tcode);
		if (ttMotion != null) {
			ttMotion.motionPrefab = prefab;
			ttMotion.spriteName = tspriteName;
			ttMotion.placeStr = placeStr;
			Debug.LogWarning ("motion has exist");
			return;
		}
		RichTextMotion[] tempArr = new RichTextMotion[motions.Length + 1];
		for (int i = 0; i < motions.Length; i ++) {
			tempArr [i] = motions [i];
		}
		motions = tempArr;
		RichTextMotion tempMotion = new RichTextMotion (prefab, tcode, tspriteName, tspaceCount, placeStr);

		tempArr [tempArr.Length - 1] = tempMotion;
	}

	private RichTextMotion getMotionByCode (string code)
	{
		for (int i = 0; i < motions.Length; i ++) {
			if (motions [i].code == code) {
				return motions [i];
			}
		}
		return null;
	}

}

/// <summary>
/// One inline sprite rule: the code to find, the prefab and sprite name to show, and the
/// placeholder text, or spaceCount copies of placChar when it is empty.
/// </summary>
[System.Serializable]
public class RichTextMotion
{
	public RichTextMotion (GameObject prefab, string tcode, string tspriteName, int tspaceCount, string tPlayceStr)
	{
		motionPrefab = prefab;
		code = tcode;
		spriteName = tspriteName;
		spaceCount = tspaceCount;
		this.placeStr = tPlayceStr;
	}

	public GameObject motionPrefab;
	public string placeStr;
	public string code = string.Empty;
	public string spriteName = string.Empty;
	public int spaceCount = 1;
}
