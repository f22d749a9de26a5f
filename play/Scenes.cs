// The editor's part: the scenes in build order, each creating its objects and setting the scripts'
// public fields as the scene files would. Panels and buttons are plain named objects, with no art.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// playlevel loads levels by offset from the menu, so they follow it.
    /// </summary>
    public static readonly List<(string name, Action create)> All =
    [
        ("Menu", Menu),
        ("Level1", () => Level(1)),
        ("Level2", () => Level(2)),
        ("Level3", () => Level(3)),
        ("Level4", () => Level(4)),
    ];

    static void Menu()
    {
        GameObject music = new GameObject("music") { tag = "music" };
        music.AddComponent<bmusic>();
        GameObject menu = new GameObject("menu");
        navigation buttons = menu.AddComponent<navigation>();
        buttons.panel = Panel("controlspanel", false);
        buttons.playpanel = Panel("playpanel", false);
        buttons.settingpanel = Panel("settingpanel", false);
        buttons.musicon = Panel("musicon", false);
        buttons.musicoff = Panel("musicoff", true);
        buttons.creditsoff = Panel("credits", true);
        buttons.audio = music;
        playlevel levels = menu.AddComponent<playlevel>();
        levels.levelpanel = Panel("levelpanel", false);
        levels.slider = Loading();
        levels.LEVELLOADER = levels.slider.gameObject;
        GameObject skill = new GameObject("skill");
        skill.AddComponent<keyss>().noofkeys = skill.AddComponent<Text>();
    }

    static void Level(int number)
    {
        GameObject car = new GameObject("car");
        Collision crash = car.AddComponent<Collision>();
        crash.ab = car.AddComponent<Rigidbody>();
        crash.drv = car.AddComponent<Drive>();
        crash.winscreen = new GameObject("manager").AddComponent<manager>();
        crash.winscreen.gameoverui = Panel("gameover", false);
        crash.winscreen.gamecam = Panel("gamecam", false);
        crash.winscreen.winscreenui = Panel("winscreen", false);
        Slider bar = Loading();
        bar.gameObject.AddComponent<LEVELLOADER>().slider = bar;
        crash.winscreen.LEVELLOADER = bar.gameObject;
        pausemenu pause = new GameObject("pausemenu").AddComponent<pausemenu>();
        pause.pauseui = Panel("pause", false);
        pause.controls = Panel("controls", true);
        check gate = new GameObject("check").AddComponent<check>();
        gate.ch = Panel("skip", true);
        gate.skillreq = number - 1;
        new GameObject("finish").AddComponent<wintriger>();
    }

    static GameObject Panel(string name, bool shown)
    {
        GameObject panel = new GameObject(name);
        panel.SetActive(shown);
        return panel;
    }

    /// <summary>
    /// A hidden loading panel holding its progress bar.
    /// </summary>
    static Slider Loading() => Panel("loading", false).AddComponent<Slider>();
}
