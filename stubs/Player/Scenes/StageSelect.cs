// Part of the Unity player stand-in: the StageSelect scene.
using System.Linq;
using UnityEngine;

static partial class Screens
{
    /// <summary>Twenty stages, four a page on the sliding Stage container, with marks, arrows and bars.</summary>
    static void StageSelect()
    {
        Common.EscapeWallOff();

        GameObject view = Kit.Obj("SelectView", 0, 0);
        GameObject container = Kit.Obj("Stage", 0, 0, 0, view);
        GameObject master = Kit.Obj("SelectViewBtnMaster", 0, 0);
        GameObject[] stages = Enumerable.Range(0, 20).Select(i => Kit.Button("stage" + (i + 1), "select_stage_" + (i + 1),
            640 * (i / 4) + 190 + 260 * (i % 2), 620 - 260 * (i % 4 / 2), 0, container).gameObject).ToArray();
        GameObject[] marks = stages.Select((s, i) => Kit.Sprite("ClearMark" + (i + 1), "select_clear", s.transform.position.x + 30, s.transform.position.y - 30, -1, s).gameObject).ToArray();
        for (int i = 0; i < 20; i++)
        {
            stages[i].collider.enabled = i == 0;
            marks[i].renderer.enabled = false;
            stages[i].Add<SelectStage>().With("SelectViewBtnMaster", master, "SelectStageNum", i + 1);
        }
        tk2dSprite prev = Kit.Button("PrevView", "select_arrow_left", 40, 480, -20, view);
        tk2dSprite next = Kit.Button("NextView", "select_arrow_right", 600, 480, -20, view);
        foreach (tk2dSprite arrow in new[] { prev, next })
            arrow.Add<tk2dButton>().With("targetObject", master, "messageName", arrow.name);
        prev.Hide();
        master.Add<SelectViewBtnMaster>().With("SelectView", view, "Stage", container, "Direction", new[] { prev.gameObject, next.gameObject });
        Kit.Obj("StageSelect", 0, 0).Add<StageSelect>().With("StageObj", stages, "StageClear", marks);
        Kit.Obj("StagePinch", 0, 0).Add<StagePinch>().Tk2dCamera = GameObject.Find("Main Camera").Get<tk2dCamera>();

        GameObject top = Kit.Sprite("TopToolbar", "toolbar_top", 320, 960, -15).gameObject;
        Kit.Button("btn_home", "btn_home", 80, 900, -20, top);
        tk2dSprite menuButton = Kit.Button("MenuBarBtn", "btn_menubar", 560, 900, -20, top);
        menuButton.collider.enabled = false;
        tk2dSprite menubar = Kit.Sprite("Menubar", "menubar", 560, 840, -19, top);
        menubar.transform.eulerAngles = new Vector3(0, 0, 90);
        GameObject menuBg = Kit.Sprite("MenuBg", "menu_bg", 320, 780, -18).gameObject;
        menuBg.Hide();
        Kit.Sprite("BottomToolbar", "toolbar_bottom", 320, 100, -15);
        Kit.Sprite("FooterBannerBase", "footer_banner_base", 320, 0, -15);
        Kit.Obj("ToolBarManager", 0, 0).Add<ToolBarManager>();

        GameObject bars = Kit.Obj("BarManager", 0, 0);
        bars.Add<BarManager>().With(
            "BottomBar", Kit.Sprite("BottomBar", "bottom_bar", 320, 100, -16).gameObject,
            "AdWebViewIcon", GameObject.Find("AdWebViewIcon"),
            "AdViewTop", Kit.Obj("AdViewTop", 320, 960, -8),
            "AdViewBottom", Kit.Obj("AdViewBottom", 320, 0, -8));
        menuButton.Add<MenuBarManager>().With(
            "MenubarSprite", menubar, "MenubarBtnSprite", menuButton, "MenuBg", menuBg,
            "AdWebViewIcon", GameObject.Find("AdWebViewIcon"), "AdHeaderBanner", GameObject.Find("AdBannerBase"), "BarManager", bars);
    }
}
