/*
 * Unit tests of static helpers that run on bare GameObjects without the full game. They cover
 * lookups of children by name prefix, number and path, angle and rectangle math on the map axes,
 * curve points, colour parsing, text widths and query strings, language tips from a serialized
 * table, pooled grid items, and the test for fight states. Each test builds its own objects,
 * except the language test, which loads its table into the shared GameData config and sets the
 * language back to CN at the end.
 */
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class CoreTests
{
    /// <summary>
    /// Creates an empty object with the name under parent; children keep their creation order,
    /// which the order checks rely on.
    /// </summary>
    static Transform child(Transform parent, string name)
    {
        GameObject go = new GameObject(name);
        go.transform.parent = parent;
        return go.transform;
    }

    /// <summary>
    /// Joins the names with commas, so one string assertion checks both membership and order.
    /// </summary>
    static string names(Transform[] tfs)
    {
        List<string> list = new List<string>();
        foreach (Transform t in tfs) list.Add(t.name);
        return string.Join(",", list);
    }

    [Fact]
    public void ChildrenAreFoundByPathPrefixAndNumber()
    {
        Transform root = new GameObject("root").transform;
        // The stars are created out of order so that the results must be sorted by the number
        // after the prefix.
        foreach (string n in new[] { "star1", "star0", "star2", "star4", "tip12", "other", "tip3", "-slot (1)", "-slot (2)" })
            child(root, n);
        Transform hand = child(child(child(root, "model"), "Bip01"), "Bip01 R Hand");

        // Numbered from 0 by default, the lookup stops at the first missing number: star3 does not
        // exist, so star4 is left out. A start of 1 skips star0. A start of -1 returns every child
        // with the prefix in child order, which puts tip12 before tip3.
        Assert.Equal("star0,star1,star2", names(TransformUtil.getChildsByPreName(root, "star")));
        Assert.Equal("star1,star2", names(TransformUtil.getChildsByPreName(root, "star", 1)));
        Assert.Equal("tip12,tip3", names(TransformUtil.getChildsByPreName(root, "tip", -1)));
        // The format variant fills {0} with numbers from the start given, here 1 and 2.
        Assert.Equal("-slot (1),-slot (2)", names(TransformUtil.getChildsByPreNameFormat(root, "-slot ({0})", 1)));
        // GetTransform searches the whole tree by name. FindChild reaches a path below a deeper
        // child only when its last argument is true; without it the path must start at a direct
        // child, and root's direct child is "model", not "Bip01".
        Assert.Same(hand, root.GetTransform("Bip01 R Hand"));
        Assert.Same(hand, TransformUtil.FindChild(root, "Bip01/Bip01 R Hand", true));
        Assert.Null(TransformUtil.FindChild(root, "Bip01/Bip01 R Hand"));
        Assert.Equal("model/Bip01/Bip01 R Hand", TransformUtil.getObjPath(hand, root));
        Assert.Null(root.tryGetCompoent<Transform>("model/none"));
    }

    [Fact]
    public void TreeLookupsGoSelfFirstInChildOrderAndSeeInactiveObjects()
    {
        Transform grid = new GameObject("togGrid").transform;
        child(grid, "tab0");
        child(grid, "tab1").gameObject.SetActive(false);
        child(child(grid, "tab2"), "inner");
        // The list has self first, then each child followed by its own children, and it includes
        // the inactive tab1.
        List<Transform> all = grid.getComponentsInChildrenAndSelfRevert<Transform>();
        Assert.Equal("togGrid,tab0,tab1,tab2,inner", names(all.ToArray()));
        // tab1 is inactive itself, so it fails; inner passes because inner, tab2 and togGrid are
        // all active.
        Assert.False(TransformUtil.isAllParentAndSelfActive(grid.Find("tab1")));
        Assert.True(TransformUtil.isAllParentAndSelfActive(grid.Find("tab2/inner")));
    }

    [Fact]
    public void AnglesAndAreasFollowTheMapAxes()
    {
        // clam360 wraps into the 0 to 360 range: -90 becomes 270, and 730 minus 720 gives 10.
        Assert.Equal(270f, TransformUtil.clam360(-90f), 3);
        Assert.Equal(10f, TransformUtil.clam360(730f), 3);
        // The angle is measured from +Y toward +X: the vector (0, 1) gives 0 and (1, 0) gives 90.
        Assert.Equal(90f, TransformUtil.calEulerByXY(1, 0), 3);
        Assert.Equal(0f, TransformUtil.calEulerByXY(0, 1), 3);
        // Only x and z are used: the four corners form a 2 by 2 square on the ground, so (0.5,
        // -0.5) lies inside and (1.5, 0) outside.
        Vector3 a = new Vector3(-1, 0, -1), b = new Vector3(-1, 0, 1), c = new Vector3(1, 0, 1), d = new Vector3(1, 0, -1);
        Assert.True(TransformUtil.isINRect(new Vector3(0.5f, 0, -0.5f), a, b, c, d));
        Assert.False(TransformUtil.isINRect(new Vector3(1.5f, 0, 0), a, b, c, d));
    }

    [Fact]
    public void CurvesGiveTheirPoints()
    {
        Vector3 p = CurveEquation.Parabola(2, 1);
        Assert.Equal(1f, p.y, 4);
        // At angle π/2 with factor 2 the point is π from the centre and lies all on y, so x is 0.
        p = CurveEquation.ArchimedeanSpiral(Mathf.PI / 2, 2);
        Assert.Equal(0f, p.x, 4);
        Assert.Equal(Mathf.PI, p.y, 4);
        // At time 0 the damped curve gives its full amplitude 3; at time 1 it has decayed by the
        // factor e to the power -1.4.
        Assert.Equal(3f, CurveEquation.Damping(0, 3, 1.4f, 3).y, 4);
        Assert.Equal(3f * System.MathF.Exp(-1.4f), CurveEquation.Damping(1, 3, 1.4f, 3).y, 4);
        Assert.Equal(2f + 1f, CurveEquation.Sinusoid(0, 2, 1, 20, Mathf.PI / 2).y, 4);
        Assert.Equal(-2f, CurveEquation.Cardioid(Mathf.PI, 1, 1).x, 4);
    }

    [Fact]
    public void ColoursAndTextWidthsAreComputed()
    {
        // calColor6 reads RRGGBB with alpha 1: 0xFF gives 1, 0x7F gives 127/255 and 0x27 gives
        // 39/255.
        Color c = UIUtil.calColor6(0xFF7F27);
        Assert.Equal(1f, c.r, 3);
        Assert.Equal(127 / 255f, c.g, 3);
        Assert.Equal(39 / 255f, c.b, 3);
        Assert.Equal(1f, c.a, 3);
        // calColor8 reads RRGGBBAA: the last byte 0x80 is alpha, and the first byte 0x42 is red.
        Color c8 = UIUtil.calColor8(0x42A4FF80);
        Assert.Equal(0x80 / 255f, c8.a, 3);
        Assert.Equal(0x42 / 255f, c8.r, 3);
        // Latin letters count 1 and CJK characters 2, so a, b, two CJK characters and X give
        // 1+1+2+2+1 = 7.
        Assert.Equal(7, UIUtil.getCharUILen("ab获得X"));
        Dictionary<string, string> q = HttpUtil.parseQueryStr("channelID=7&sharebtn=0&flag");
        Assert.Equal("7", q["channelID"]);
        Assert.Equal("0", q["sharebtn"]);
        // A key with no "=" maps to an empty string, not to a missing entry.
        Assert.Equal(string.Empty, q["flag"]);
    }

    [Fact]
    public void LanguageTipsAreReadFromTheTipsTableByRowFromOne()
    {
        MemoryStream ms = new MemoryStream();
        // The rows are serialized with writeObjFromType and passed to the private
        // initLanguageTipConfig by reflection as its second argument, the first being null.
        DataUtil.writeObjFromType(new BinaryWriter(ms), new TipsDescConfig[] {
            new TipsDescConfig { id = 1, descCn = "一", descEn = "one" },
            new TipsDescConfig { id = 2, descCn = "甲,乙,丙", descEn = "a,b,c" } });
        typeof(ConfigData).GetMethod("initLanguageTipConfig", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(GameData.itn.cfg, new object[] { null, ms.ToArray() });
        // MainUI.LanguageType picks descCn or descEn. getLanguageTips splits on commas, and an id
        // with no row gives an empty string. The last line sets CN back because the setting is
        // static and shared.
        MainUI.LanguageType = (int)GameDefines.Language.CN;
        Assert.Equal("一", UIUtil.getLanguageTip(1));
        Assert.Equal(new[] { "甲", "乙", "丙" }, UIUtil.getLanguageTips(2));
        Assert.Equal(string.Empty, UIUtil.getLanguageTip(3));
        MainUI.LanguageType = (int)GameDefines.Language.EN;
        Assert.Equal("one", UIUtil.getLanguageTip(1));
        MainUI.LanguageType = (int)GameDefines.Language.CN;
    }

    /// <summary>
    /// Counts initUI calls, to show that an item shown again after being hidden is not initialized
    /// a second time.
    /// </summary>
    class Row : UIItemBase
    {
        public int inits;
        protected override void initUI() { inits++; }
    }

    [Fact]
    public void ItemsAreClonedOnlyWhenMissingAndHiddenPastTheCount()
    {
        GameObject grid = new GameObject("grid");
        GameObject template = new GameObject("Item");
        List<Row> rows = new List<Row>();
        List<object> clicked = new List<object>();
        // The first call clones the template under grid to reach 3 items and wires the click
        // handler, which receives the item itself. Smaller counts hide the extra items but keep
        // them, and larger counts show them again without new clones.
        UIUtil.CreateItemByCount(3, rows, grid, template, clicked.Add);
        Assert.Equal(3, rows.Count);
        Assert.Equal(3, grid.transform.childCount);
        Assert.Same(grid.transform, rows[2].transform.parent);
        UIUtil.CreateItemByCount(1, rows, grid, template);
        Assert.Equal(3, grid.transform.childCount);
        Assert.True(rows[0].isActive);
        Assert.False(rows[1].isActive);
        UIUtil.CreateItemByCount(2, rows, grid, template);
        Assert.True(rows[1].isActive);
        Assert.Equal(1, rows[1].inits);
        rows[2].gameObject.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver);
        Assert.Equal(new object[] { rows[2] }, clicked.ToArray());
    }

    [Fact]
    public void OnlyTheFightStatesCountAsFightStates()
    {
        // GetUninitializedObject makes the controller without a constructor or Unity lifecycle.
        // For every GAME_STATE value, isFightState must be true exactly when the name starts with
        // FIGHT.
        GameModeController gm = (GameModeController)System.Runtime.CompilerServices.RuntimeHelpers.GetUninitializedObject(typeof(GameModeController));
        foreach (GAME_STATE s in System.Enum.GetValues(typeof(GAME_STATE)))
        {
            Assert.Equal(s.ToString().StartsWith("FIGHT"), gm.isFightState(s));
        }
    }
}
