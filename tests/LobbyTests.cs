/*
 * Tests the lobby's panels by tapping through GameRun and reading the printed screen and private
 * fields. It covers the settings slide-out and the sound switches, the upgrade shop and its costs,
 * the plane and bullet choice screen with its paging scroll, and ToMoney formatting. Panel and
 * Field reach UIManager's children and non-public fields by name. A renamed object or field
 * therefore fails at run time, not at compile time.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class LobbyTests
{
    static T Panel<T>(string name) where T : Component
    {
        return UIManager.Instance.transform.Find(name).GetComponent<T>();
    }

    static T Field<T>(object on, string name)
    {
        // Reads a private instance field by reflection; if the name is wrong, GetField returns
        // null and the call throws.
        return (T)on.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(on);
    }

    /// <summary> The state shown on each button of that name, in order. </summary>
    static string States(string screen, string button)
    {
        // Splitting on "[button]\n  state: " leaves text before the first button as the first
        // piece, which Skip(1) drops. The first line of each remaining piece is that button's
        // state, e.g. "Selected".
        return string.Join(" ", screen.Replace("\r", "").Split("[" + button + "]\n  state: ").Skip(1).Select(part => part.Split('\n')[0]));
    }

    static float Mixer(string name)
    {
        float value;
        // The mixer is a private field of Manager_Sound, so it is read through Field.
        Field<AudioMixer>(Manager_Sound.Instance, "mixer").GetFloat(name, out value);
        return value;
    }

    /// <summary> Job 2: the setting buttons slide out and back; Sound and Music flip the setting, the mixer and the images. </summary>
    [Fact]
    public void SettingButtonsSlideOutAndSoundAndMusicFlip()
    {
        GameRun.Start();
        GameObject sound = Panel<UI_Lobby>("UI_Lobby").btn_Move[2];
        TweenTransform slide = sound.GetComponent<TweenTransform>();
        // The Sound button is not on the printed screen until the settings open.
        Assert.DoesNotContain("[Sound]", GameRun.Do("screen"));

        string open = GameRun.Do("tap btn_Setting", "wait 1", "screen");
        // Removing "\r" lets the multi-line match work whatever line ending the printer writes.
        Assert.Contains("[Help]\n  [Rank]\n  [Sound]\n  [Music]", open.Replace("\r", ""));
        // After the 1 s wait the slide tween has ended at its to position.
        Assert.Equal(slide.to.position, sound.transform.position);

        GameRun.Do("tap Sound", "tap Music");
        Assert.False(GameSave.Instance().SoundVolume);
        Assert.False(GameSave.Instance().MusiVolume);
        // Turning a switch off sets its mixer parameter to -80; turning it on sets it back to 0,
        // as the checks below show.
        Assert.Equal(-80f, Mixer("SFXVolume"));
        Assert.Equal(-80f, Mixer("MusicVolume"));
        // The child image shows while the sound is on and the button's own image shows while it is
        // off.
        Assert.False(sound.transform.GetChild(0).GetComponent<Image>().enabled);
        Assert.True(sound.GetComponent<Image>().enabled);

        GameRun.Do("tap Sound");
        Assert.True(GameSave.Instance().SoundVolume);
        Assert.Equal(0f, Mixer("SFXVolume"));
        Assert.True(sound.transform.GetChild(0).GetComponent<Image>().enabled);
        Assert.False(sound.GetComponent<Image>().enabled);

        string closed = GameRun.Do("tap btn_Setting", "wait 1", "screen");
        Assert.DoesNotContain("[Help]", closed);
        // Closing hides the button and puts it back at the tween's from position.
        Assert.False(sound.activeSelf);
        Assert.Equal(slide.from.position, sound.transform.position);
    }

    /// <summary> Job 4: with gold a purchase takes the cost and raises the level and the lobby's figures; without, the cost is red and the tip plays. </summary>
    [Fact]
    public void UpgradeBuysWithGoldAndWarnsWithout()
    {
        GameRun.Start();
        // 200 gold is exactly the two first costs of 100 each, so both buys leave 0 and the next
        // buy must fail.
        GameSave.Instance().Gold = 200;
        string shown = GameRun.Do("tap btn_Strengthen", "screen");
        Assert.Contains("totalGold: 200", shown);
        Assert.Contains("stengthenPowerLevel: Level  1", shown);
        Assert.Contains("stengthenPowerGold: 100", shown);

        string bought = GameRun.Do("tap stengthenPowerBtn", "tap stengthenSpeedBtn", "screen");
        Assert.Equal(0, GameSave.Instance().Gold);
        Assert.Contains("totalGold: 0", bought);
        Assert.Contains("stengthenPowerLevel: Level  2", bought);
        Assert.Contains("stengthenSpeedLevel: Level  2", bought);
        // The cost is 62 * 1.618^(saved level + 1): saved level 1, shown as Level 2, costs 62 *
        // 2.618 ≈ 162.
        Assert.Contains("stengthenPowerGold: 162", bought);
        Assert.Contains("powerInfoText: 2", bought);
        Assert.Contains("speedInfoText: 6", bought);
        Weapen weapen = Manager_Game.Instance.Player.Weapen;
        Assert.Equal(2, weapen.BulletATK);
        // 360 per minute is 6 per second, the figure speedInfoText shows.
        Assert.Equal(360f, weapen.Rpm);
        // After one power buy and one speed buy, tasks 4 and 5 each stand at 1.
        Assert.All(new[] { 4, 5 }, id => Assert.Equal(1, ((ATask_Daily)Manager_DailyTask.Instance().GetTaskList()[id]).GetNowEvent().EventValue));

        UI_Strengthen ui = Panel<UI_Strengthen>("UI_Strengthen");
        // With 0 gold left, the next cost is drawn red.
        Assert.Equal(Color.red, Field<Text>(ui, "stengthenPowerGold").color);
        TweenColor tip = Field<TweenColor>(ui, "powerGoldTip");
        Assert.False(tip.enabled);
        GameRun.Do("tap stengthenPowerBtn");
        // A buy without enough gold starts the tip tween and leaves the saved level at 1.
        Assert.True(tip.enabled);
        GameRun.Do("wait 1.5");
        Assert.Equal(1, GameSave.Instance().PowerStrengthenLevel);
        Assert.Equal(Color.red, tip.GetComponent<Image>().color);

        GameRun.Do("tap exitBtn");
        Assert.DoesNotContain("UI_Strengthen", GameRun.Do("screen"));
    }

    /// <summary> Job 5: unlocked buttons equip, locked ones show their task, toggles and drags switch pages, exit goes home. </summary>
    [Fact]
    public void ChoiceEquipsUnlockedAndShowsTheTaskOfLocked()
    {
        GameRun.Start();
        // Progress is written to the saves and reloaded by Start(false), as a restarted process
        // would. Task 4 at 2 unlocks plane 4 and task -4 at 1 unlocks bullet 3, while task 3 at 1
        // leaves plane 3 locked at 1 of 2.
        PlayerPrefs.SetInt("TaskValue:4", 2);
        PlayerPrefs.SetInt("TaskValue:-4", 1);
        PlayerPrefs.SetInt("TaskValue:3", 1);
        PlayerPrefs.Save();
        GameRun.Start(false);

        string shown = GameRun.Do("tap btn_Choice", "screen");
        Assert.True(ManagerChoice_Scene.Instance.planecamerasDict[0].enabled);
        // States are listed in button order, so the fifth entry is plane 4.
        Assert.Equal("Selected Locked Locked Locked Unlocked Locked", States(shown, "PlaneBtn(Clone)"));
        Assert.Equal("Selected Locked Locked Unlocked", States(shown, "BulletBtn(Clone)"));

        Player before = Manager_Game.Instance.Player;
        string plane = GameRun.Do("tap PlaneBtn(Clone) 4", "screen");
        Assert.Equal(4, GameSave.Instance().CurrentPlaneID);
        Assert.Equal(4, Manager_Game.Instance.Player.PlaneID);
        // Equipping a plane replaces the Player object and deactivates the old one.
        Assert.False(before.gameObject.activeSelf);
        Assert.Contains("tipText: Hawk", plane);
        string bullet = GameRun.Do("tap BulletBtn(Clone) 3", "screen");
        Assert.Equal(3, GameSave.Instance().CurrentBulletID);
        Assert.Contains("tipText: Heavy bullet", bullet);
        // Selected moves from bullet 0 to bullet 3, and bullet 0 becomes Unlocked.
        Assert.Equal("Unlocked Locked Locked Selected", States(bullet, "BulletBtn(Clone)"));

        string task = GameRun.Do("tap PlaneBtn(Clone) 3", "screen");
        Assert.Contains("UI_Task\n  infoText: Play 2 rounds\n  numberText: 1/2", task.Replace("\r", ""));
        // One of two rounds fills the bar to 0.5.
        Assert.Equal(0.5f, Field<Image>(Panel<UI_Task>("UI_Task"), "Img").fillAmount);
        GameRun.Do("tap OnExit");
        Assert.False(UIManager.Instance.IsOpened("UI_Task"));

        UI_Choice ui = Panel<UI_Choice>("UI_Choice");
        Scrollbar bar = ui.switchScroll.horizontalScrollbar;
        GameRun.Do("tap bulletToggle", "wait 1");
        // The bullet toggle moves the page bar to 1. A 700 px drag to the right brings it back to
        // 0 and turns the first toggle on.
        Assert.Equal(1f, bar.value);
        GameRun.Do("drag bulletScroll 700 0", "wait 1");
        Assert.Equal(0f, bar.value);
        Assert.True(Field<Toggle[]>(ui, "childToggles")[0].isOn);
        // The equipped plane's preview turns from where the last tap set it.
        Assert.True(Mathf.Abs(Mathf.DeltaAngle(ManagerChoice_Scene.Instance.planesDict[4].eulerAngles.y, -135f)) > 10f);

        GameRun.Do("tap exitBtn");
        string home = GameRun.Do("screen");
        // The lobby is printed first again, the chosen plane stays equipped, and the preview
        // camera is turned off.
        Assert.StartsWith("UI_Lobby", home);
        Assert.Contains("fireInfoText: X3", home);
        Assert.Equal(4, Manager_Game.Instance.Player.PlaneID);
        Assert.False(ManagerChoice_Scene.Instance.planecamerasDict[0].enabled);
    }

    /// <summary> Above 10 000 the upgrade screen shows the cost in k and charges it rounded to 10. </summary>
    [Fact]
    public void UpgradeCostsAboveTenThousandRoundAsCharged()
    {
        GameRun.Start();
        // Level 10 costs 62 * 1.618^11 = 12 338, shown as 12.34k and charged as 12 340.
        GameSave.Instance().PowerStrengthenLevel = 10;
        GameSave.Instance().Gold = 12345;
        string shown = GameRun.Do("tap btn_Strengthen", "screen");
        Assert.Contains("stengthenPowerGold: 12.34k", shown);
        GameRun.Do("tap stengthenPowerBtn");
        // 12 345 gold less the 12 340 charged leaves 5.
        Assert.Equal(5, GameSave.Instance().Gold);
        Assert.Equal(11, GameSave.Instance().PowerStrengthenLevel);
    }

    /// <summary> ToMoney: plain up to 10 000, k above it, m above 10 000 000, two decimals kept. </summary>
    [Fact]
    public void ToMoneyUsesKAndMAboveTheirThresholds()
    {
        GameRun.Start();
        UIManager ui = UIManager.Instance;
        Assert.Equal("9999", ui.ToMoney(9999));
        // 10 000 itself stays plain; k starts only above it.
        Assert.Equal("10000", ui.ToMoney(10000));
        Assert.Equal("25k", ui.ToMoney(25000));
        // 12 344 / 1000 = 12.344, kept to two decimals as 12.34k.
        Assert.Equal("12.34k", ui.ToMoney(12344));
        // 10 000 000 is not above the m threshold, so it is shown in k.
        Assert.Equal("10000k", ui.ToMoney(10000000));
        // 12 345 678 / 1 000 000 = 12.345678, rounded to 12.35m.
        Assert.Equal("12.35m", ui.ToMoney(12345678));
    }

    /// <summary> An upright drag stays in its list; a sideways one under half a page snaps back, even to the page already on. </summary>
    [Fact]
    public void ChoicePagesSnapToTheNearest()
    {
        GameRun.Start();
        GameRun.Do("tap btn_Choice", "wait 1");
        UI_Choice ui = Panel<UI_Choice>("UI_Choice");
        Scrollbar bar = ui.switchScroll.horizontalScrollbar;

        // A drag that is mostly upright scrolls the plane list, so the page bar stays at 0.
        GameRun.Do("drag planeScroll -100 -500");
        Assert.Equal(0f, bar.value);

        GameRun.Do("drag planeScroll -400 0");
        Assert.InRange(bar.value, 0.3f, 0.4f);
        GameRun.Do("wait 1");
        Assert.Equal(0f, bar.value);
        Assert.True(Field<Toggle[]>(ui, "childToggles")[0].isOn);
    }
}
