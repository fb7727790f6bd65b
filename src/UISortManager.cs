/*
 * Assigns NGUI panel depths so that panels stack by layer and by their order within each layer.
 * Panels are registered with addPanelToLayer into _sortList, which keeps one list per layer index,
 * and each registration records the panel's child panels. Changes only set _shouldSort. The depths
 * are written when update runs, which renumbers everything from 0 in one pass. A shared instance
 * is created on first access to instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class UISortManager {

    /// <summary>
    /// Layer indices used as positions in _sortList; a higher layer gets higher depths and so draws
    /// above lower ones.
    /// </summary>
    public const int LayerBackground = 0;
    public const int LayerMainUI = 1;
    public const int LayerUIBottom = 2;
    public const int LayerUI = 3;
    public const int LayerUITop = 4;
    public const int LayerGainBox = 5;
    public const int LayerTip = 6;
    public const int LayerLoading = 7;
    public const int LayerAlert = 8;
    public class Layers {
        public const int guid = LayerTip;
    }

    static UISortManager _instance;
    /// <summary>
    /// The outer index is the layer and the inner list holds that layer's panels in stacking order;
    /// gaps up to a requested layer are filled with empty lists.
    /// </summary>
    List<List<PanelMes>> _sortList;
    /// <summary>
    /// Set by changes and cleared by sortPanels, so several changes between update calls cost a
    /// single renumbering.
    /// </summary>
    bool _shouldSort;

    public UISortManager() {
        _sortList = new List<List<PanelMes>>();
    }

    public static UISortManager instance {
        get {
            if(_instance == null)
                _instance = new UISortManager();
            return _instance;
        }
    }

    public void update() {
        sortPanels();
    }

	/// <summary>
	/// Gives consecutive depths from 0, layer by layer: each main panel first, then its sorted
	/// sub-panels. Example: layer 0 holds A with two sub-panels and layer 1 holds B alone, so A
	/// gets 0, its sub-panels get 1 and 2, and B gets 3.
	/// </summary>
	private void sortPanels() {
		if(!_shouldSort)
			return;
		int depth = 0;
		int n = _sortList.Count;
		int m = 0;
		for(int i = 0; i < n; i++) {
			var list = _sortList[i];
			if(list == null)
				continue;
			m = list.Count;
			for(int j = 0; j < m; j++) {
				PanelMes panelMes = list[j];
				panelMes.mainPanel.depth = depth;
				depth ++;
				if(panelMes.subPanels != null) {
					foreach(var p in panelMes.subPanels) {
						p.depth = depth;
						depth ++;
					}
				}
			}
		}
		_shouldSort = false;
	}

    /// <summary>
    /// Moves a panel to position idx of a layer, or to the end when idx is int.MaxValue or past the
    /// list; a negative idx clamps to 0. Re-adding a panel that is already in that slot changes
    /// nothing.
    /// </summary>
    public void addPanelToLayer(UIPanel panel, int layer, int idx = int.MaxValue) {
        if(panel == null)
            return;
        var layerList = _sortList.tryGetItemAt(layer);
        if(layerList != null) {
            var curIdx = idx == int.MaxValue ? layerList.Count - 1 : idx;
            var panelMes = layerList.tryGetItemAt(curIdx);
            if(panelMes != null && panelMes.mainPanel == panel)
                return;
        }
        // Removing first keeps each panel in at most one slot; t holds its former layer and index,
        // or -1s.
        var t = removePanel(panel);
        if(_sortList.Count <= layer) {
            while(_sortList.Count <= layer) 
                _sortList.Add(new List<PanelMes>());
        }
        var list = _sortList[layer];
        // Removing from earlier in the same layer shifts later entries down, so idx drops by one.
        // Example: a panel at index 1 of layer 3 asked for index 4 lands at index 3, just before
        // the entry that was at index 4.
        if(layer == t[0] && t[1] < idx  && idx != int.MaxValue) {
            idx -= 1;
        }
        // A new PanelMes scans the panel's child panels again at this point.
        if(idx == int.MaxValue || idx >= list.Count)
            list.Add(new PanelMes(panel));
        else {
            var curIdx = Mathf.Clamp(idx, 0, list.Count - 1);
            list.Insert(curIdx, new PanelMes(panel));
        }
        _shouldSort = true;
    }

    /// <summary>
    /// Searches layers and indices from the end and removes only the first match. Returns {layer,
    /// index}, or {-1, -1} when the panel is not registered, and does not set _shouldSort.
    /// </summary>
    public int[]removePanel(UIPanel panel) {
        for(int i = _sortList.Count - 1; i >= 0; i--) {
            var l1 = _sortList[i];
            if(l1 == null)
                continue;
            for(int j = l1.Count - 1; j >= 0; j--) {
                if(panel == l1[j].mainPanel) {
                    l1.RemoveAt(j);
                    return new int[]{
                        i,
                        j,
                    };
                }
            }
        }
        return new int[]{
            -1, -1
        };
    }

	/// <summary>
	/// Scans the registered panel's children again for when its child panels have changed, and
	/// flags a resort. Returns the position as removePanel does, without removing anything.
	/// </summary>
	public int[] freshPanle(UIPanel panel) {
		for(int i = _sortList.Count - 1; i >= 0; i--) {
			var l1 = _sortList[i];
			if(l1 == null)
				continue;
			for(int j = l1.Count - 1; j >= 0; j--) {
				if(panel == l1[j].mainPanel) {
					l1[j].initSubPanels ();
					_shouldSort = true;
					return new int[]{
						i,
						j,
					};
				}
			}
		}
		return new int[]{
			-1, -1
		};
	}

    /// <summary>
    /// Lookup that changes nothing, with the same search order and return shape as removePanel.
    /// </summary>
    public int[] getPanelLayerAndIdx(UIPanel panel) {
        for(int i = _sortList.Count - 1; i >= 0; i--) {
            var l1 = _sortList[i];
            if(l1 == null)
                continue;
            for(int j = l1.Count - 1; j >= 0; j--) {
                if(panel == l1[j].mainPanel) {
                    return new int[]{
                        i,
                        j,
                    };
                }
            }
        }
        return new int[]{
            -1, -1
        };
    }

    /// <summary>
    /// Splices panel and its own child panels into targetPanel's sub-panel list at subIdx, so they
    /// take depths right after the entry before that position. Example: target sub-panels [S1, S2]
    /// and panel P with child Q at subIdx 1 give [S1, P, Q, S2]. subIdx must be between 0 and the
    /// current sub-panel count, as List.InsertRange requires. A resort is flagged even when
    /// targetPanel is not registered.
    /// </summary>
    public void insertExistPanel(UIPanel panel, UIPanel targetPanel, int subIdx) {
        var t = getPanelMes(targetPanel);
        if(t != null) {
            var p = new PanelMes(panel);
			p.initSubPanels ();
            var l1 = t.subPanels != null ? new List<UIPanel>(t.subPanels) : new List<UIPanel>();
            var l2 = new List<UIPanel>();
            l2.Add(p.mainPanel);
            if(p.subPanels != null)
                l2.AddRange(p.subPanels);
            l1.InsertRange(subIdx, l2);
            t.subPanels = l1.ToArray();
        }
        _shouldSort = true;
    }

    /// <summary>
    /// Returns the registered entry whose main panel matches, searching from the last layer back,
    /// or null.
    /// </summary>
    PanelMes getPanelMes(UIPanel mainPanel) {
        for(int i = _sortList.Count - 1; i >= 0; i--) {
            var l1 = _sortList[i];
            if(l1 == null)
                continue;
            for(int j = l1.Count - 1; j >= 0; j--) {
                if(mainPanel == l1[j].mainPanel) {
                    return l1[j];
                }
            }
        }
        return null;
    }

	int panelDepthCompare(UIPanel p1, UIPanel p2) {
		return p1.depth - p2.depth;
	}

    /// <summary>
    /// One registered panel together with the panels in its hierarchy, which take the depths right
    /// after it.
    /// </summary>
    class PanelMes {
        public UIPanel mainPanel;
        public UIPanel[] subPanels;
        public PanelMes(UIPanel pMain) {
            mainPanel = pMain;
            initSubPanels();
        }
        /// <summary>
        /// Collects the UIPanels of the main panel's hierarchy and drops the main panel itself.
        /// Stores null when none remain, and otherwise orders them by current depth, lowest first,
        /// so renumbering keeps their relative order.
        /// </summary>
        public void initSubPanels() {
            var list = new List<UIPanel>();
            list = mainPanel.transform.getComponentsInChildrenAndSelfRevert<UIPanel>();
            list.Remove(mainPanel);
            subPanels = list.ToArray();
            if(subPanels.Length == 0)
                subPanels = null;
			else if(subPanels.Length > 1)
				subPanels.PaoSort(panelDepthCompare);
        }

		int panelDepthCompare(UIPanel p1, UIPanel p2) {
			return p1.depth - p2.depth;
		}
    }
}
