using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RoundTests
{
    static Player Plane => Manager_Game.Instance.Player;

    static int Score => GameSave.Instance().Score;

    static Manager_Scene Scene => Manager_Game.Instance.manager_Scene;

    static Transform Line(int cell) => Scene.aseet[cell].transform;

    static int TaskValue(int id) => ((ATask_Daily)Manager_DailyTask.Instance().GetTaskList()[id]).GetNowEvent().EventValue;

    static void WaitUntil(Func<bool> done)
    {
        for (int i = 0; i < 600 && !done(); i++)
        {
            GameRun.Do("wait 0.1");
        }
        Assert.True(done());
    }

    /// <summary> Drags the steering so the plane heads for (x, y). </summary>
    static void Steer(float x, float y)
    {
        float pixels = Screen.width / (2 * GameDefine.ControllerSensibility);
        float dx = (Mathf.Clamp(x / 6, -1, 1) - Joystick.Instance.GetMoveHorizontal()) * pixels;
        float dy = (Mathf.Clamp(y / 7, -1, 1) - Joystick.Instance.GetMoveVertical()) * pixels * Screen.height / Screen.width;
        GameRun.Do(FormattableString.Invariant($"drag {dx} {dy}"), "wait 0.5");
    }

    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 0.05f, FormattableString.Invariant($"({actual.x}, {actual.y}, {actual.z})"));
    }

    static Vector3 Across(Vector3 p) => new Vector3(p.x, p.y, 0);

    static PropObstacle[] Blocks(Component line) => line.GetComponentsInChildren<PropObstacle>();

    static PropObstacle[] Numbered(Component line) => Blocks(line).Where(b => !(b is BlockDead)).ToArray();

    static SceneLinePart NewLine(float width = 15)
    {
        SceneLinePart line = UnityEngine.Object.Instantiate(Template(), Scene.transform);
        line.size = new Vector3(width, width < 20 ? 19 : 34, 300);
        return line;
    }

    static SceneLinePart Template() => Scene.transform.Find("Line").GetComponent<SceneLinePart>();

    /// <summary> A block made as SceneLinePart makes it, from its prefab field (block, item, blow or deadBlock). </summary>
    internal static T Spawn<T>(string prefab, Transform line, Vector3 position, int number = 0) where T : PropObstacle
    {
        AEntity template = (AEntity)typeof(SceneLinePart).GetField(prefab, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Template());
        T block = (T)Manager_SceneObjects.Instance.Creat(template, line, position, Vector3.zero);
        if (number > 0)
        {
            block.SetNumber(number);
        }
        return block;
    }

    /// <summary> Where a world point shows on the screen. </summary>
    static Vector3 OnScreen(Vector3 world)
    {
        Vector3 view = Camera.main.WorldToViewportPoint(world);
        return new Vector3(view.x * Screen.width, view.y * Screen.height, 0);
    }

    /// <summary> The floor's seven tiles lie 20 apart from the plane's tile on. </summary>
    static void FloorFollowsThePlane()
    {
        float first = Mathf.Floor(Plane.transform.position.z / 20) * 20 + 10;
        float[] tiles = Scene.transform.Find("Down").GetComponentsInChildren<MeshRenderer>().Select(r => r.transform.position.z).ToArray();
        Assert.All(Enumerable.Range(0, 7), i => Assert.Contains(first + 20 * i, tiles));
    }

    /// <summary> Job 6: lines stream ahead, the sight marks the aim and the nearest block, the floor moves on, drags steer within ±6 / ±7, camera and hue follow; between two cells a wall is met. </summary>
    [Fact]
    public void ARoundFliesThroughStreamedLinesAndSteersWithinTheBox()
    {
        GameRun.Start();
        string screen = GameRun.Do("tap btn_Start", "wait 1", "screen").Replace("\r", "");
        Assert.Contains("UI_Sight\nUI_Game\n  Score: 0\n", screen);
        Assert.Contains("NewLine ：2 ", GameRun.Log);
        Assert.All(Blocks(Line(0)), b => Assert.True(Across(b.transform.position).magnitude < 8 && Mathf.Abs(b.transform.position.z - 245) <= 5));
        Color hue = RenderSettings.fogColor;

        GameRun.Do("drag 2000 2000", "wait 1");
        Near(new Vector3(6, 7, 0), Across(Plane.transform.position));
        GameRun.Do("drag -4000 -4000", "wait 1");
        Vector3 at = Plane.transform.position;
        Near(new Vector3(-6, -7, 0), Across(at));
        Near(new Vector3(-0.6f, -0.7f, at.z - 15), Camera.main.transform.position);
        Assert.NotEqual(hue, RenderSettings.fogColor);
        FloorFollowsThePlane();

        // The sight: the aim point straight out of the model, as far as the lowest block of the line ahead, which the other mark shows.
        Vector3 lowest = Numbered(Line(0)).OrderBy(b => b.NumValue).First().TextMeshs[0].transform.position;
        Transform sight = UIManager.Instance.transform.Find("UI_Sight");
        Near(OnScreen(lowest), Across(sight.Find("minObstacle").position));
        Near(OnScreen(at + Plane.Model.transform.forward * Vector3.Distance(lowest, at)), sight.Find("sight").position);

        // Between two cells of the wall (dead blocks set before it), the plane meets both.
        Steer(-3.15f, -5.45f);
        Spawn<BlockDead>("deadBlock", Line(0), new Vector3(0, -7.27f, 222));
        Spawn<BlockDead>("deadBlock", Line(0), new Vector3(-6.3f, -3.64f, 222));

        // Past z 200 the next line comes 450 ahead.
        WaitUntil(() => Plane.transform.position.z > 210);
        Assert.Contains("NewLine ：3 ", GameRun.Log);
        Assert.InRange(Line(2).position.z, 649, 651);
        Assert.Equal(20 + 80 * Plane.flyTimer / 210, Plane.Movement.Speed, 3);
        FloorFollowsThePlane();
        WaitUntil(() => Manager_Game.Instance.cameraFollow.DeathTween || Plane.transform.position.z > 230);
        Assert.True(Manager_Game.Instance.cameraFollow.DeathTween);
    }

    /// <summary> Job 7: no block ahead (the lobby), no fire; a block ahead is shot, each hit scores, the break adds the rest. </summary>
    [Fact]
    public void TheGunFiresOnlyAtABlockAheadAndBreaksIt()
    {
        GameRun.Start();
        GameRun.Do("wait 1.5");
        Assert.False(Plane.Weapen.IsFiring);
        Assert.Empty(SceneHost.FindAll<Bullet>(false));
        // A block twice PartZ and more ahead is out of reach.
        PropObstacle far = Spawn<PropObstacle>("block", Scene.transform, Plane.transform.position + Vector3.forward * 500, 1);
        GameRun.Do("wait 0.5");
        Assert.False(Plane.Weapen.IsFiring);
        far.DestroyEntity();

        GameRun.Do("tap btn_Start");
        Steer(0, -7);
        Assert.True(Plane.Weapen.IsFiring);
        PropObstacle target = Blocks(Line(0)).First(b => Mathf.Abs(b.transform.position.x) < 1 && b.transform.position.y < -7);
        int number = target.NumValue;
        WaitUntil(() => target.NumValue < number);
        Assert.Equal(number - target.NumValue, Score);
        Assert.All(target.TextMeshs, label => Assert.Equal(target.NumValue.ToString(), label.text));

        WaitUntil(() => !target.gameObject.activeSelf);
        Assert.Equal(number, Score);
        Assert.Equal(6, Blocks(Line(0)).Length);
        Assert.Contains(SceneHost.FindAll<AEffect>(false), e => e.name.StartsWith("BrokenEffect"));
        Assert.Contains(SceneHost.FindAll<AudioSource>(false), s => s.isPlaying && s.clip.name == "Broken");
        Assert.Equal(1, TaskValue(-2));

        // Through the cell of the block it shot down, the plane flies on past the wall.
        WaitUntil(() => Plane.transform.position.z > 255);
        Assert.False(Manager_Game.Instance.cameraFollow.DeathTween);
    }

    /// <summary> Job 8: item blocks shot down give more attack, faster fire or immunity (double speed; a crash breaks the block for its points), each for 10 s. </summary>
    [Fact]
    public void ItemBlocksGiveTheirEffectForTenSeconds()
    {
        GameRun.Start();
        GameRun.Do("tap btn_Start", "wait 1");
        Player plane = Plane;
        // An item block in the plane's way, made again until it shows the body asked for, and shot down.
        Action<string> shoot = body =>
        {
            AuxiliaryProp item;
            while (!(item = Spawn<AuxiliaryProp>("item", Line(0), plane.transform.position + Vector3.forward * 40, 1)).transform.Find(body).gameObject.activeSelf)
            {
                item.DestroyEntity();
            }
            WaitUntil(() => !item.gameObject.activeSelf);
        };

        shoot("PowerBody");
        float powered = Time.time;
        Assert.Equal(2, plane.Weapen.BulletATK);
        Assert.True(plane.powerUpItemEffect.activeSelf);
        shoot("SpeedBody");
        float speeded = Time.time;
        Assert.Equal(600, plane.Weapen.Rpm);
        Assert.True(plane.speedUpItemEffect.activeSelf);
        shoot("ImmuneBody");
        Assert.True(plane.IsMoventImmnue && plane.immnueItemEffect.activeSelf);
        Assert.Equal(2 * (20 + 80 * plane.flyTimer / 210), plane.Movement.Speed, 3);
        Assert.Equal(3, TaskValue(-3));

        int score = Score;
        PropObstacle block = Spawn<PropObstacle>("block", Line(0), plane.transform.position + Vector3.forward * 30, 1000);
        WaitUntil(() => plane.transform.position.z > block.transform.position.z + 5);
        Assert.False(block.gameObject.activeSelf);
        Assert.Equal(score + 1000, Score);
        Assert.False(Manager_Game.Instance.cameraFollow.DeathTween);
        Assert.True(plane.Model.activeSelf);

        GameRun.Do(FormattableString.Invariant($"wait {powered + 9.5f - Time.time}"));
        Assert.True(plane.Weapen.IsPowerUp);
        GameRun.Do("wait 0.8");
        Assert.False(plane.Weapen.IsPowerUp || plane.powerUpItemEffect.activeSelf);
        GameRun.Do(FormattableString.Invariant($"wait {speeded + 10.3f - Time.time}"));
        Assert.False(plane.Weapen.IsSpeedUp || plane.speedUpItemEffect.activeSelf);
    }

    /// <summary> Job 9: a bomb shot down before line 1 breaks the blocks within 30 units; bombs among them chain. </summary>
    [Fact]
    public void BreakingABombBreaksTheBlocksWithinThirtyUnits()
    {
        GameRun.Start();
        GameRun.Do("tap btn_Start", "wait 2");
        Transform line = Line(0);
        int left = Numbered(line).Sum(b => b.NumValue);
        BlowPropObstacle bomb = Spawn<BlowPropObstacle>("blow", line, new Vector3(0, -7.27f, 212), 1);
        Spawn<BlowPropObstacle>("blow", line, new Vector3(0, 0, 236), 1);
        // Out of the first bomb's reach: the second one's blast breaks it, and its own blast reaches back to the spent bombs.
        BlowPropObstacle chained = Spawn<BlowPropObstacle>("blow", line, new Vector3(0, 0, 263), 5);
        BlockDead dead = Spawn<BlockDead>("deadBlock", line, new Vector3(6.3f, -3.64f, 230));

        WaitUntil(() => !bomb.gameObject.activeSelf);
        Assert.Empty(Numbered(line));
        Assert.False(chained.gameObject.activeSelf);
        Assert.True(dead.gameObject.activeSelf);
        Assert.Equal(1 + 1 + 5 + left, Score);
        Assert.Equal(7, Blocks(Line(1)).Length);
    }

    /// <summary> Job 10: with the explosive bullet equipped, one impact damages the blocks around it. </summary>
    [Fact]
    public void TheExplosiveBulletDamagesSeveralBlocksAtOnce()
    {
        GameRun.Start();
        PlayerPrefs.SetInt("TaskValue:-3", 3);
        PlayerPrefs.Save();
        GameRun.Start(false);
        GameRun.Do("tap btn_Choice", "tap BulletBtn(Clone) 2", "tap exitBtn", "tap btn_Start");
        Assert.Equal(1, GameSave.Instance().CurrentBulletID);

        PropObstacle[] blocks = Blocks(Line(0));
        // A second collider on each block's body: the blast still hits each block once.
        Array.ForEach(blocks, b => new GameObject("Part").AddComponent<SphereCollider>().transform.SetParent(b.transform, false));
        int[] before = blocks.Select(b => b.NumValue).ToArray();
        Func<int[]> hit = () => Enumerable.Range(0, blocks.Length).Where(i => blocks[i].NumValue != before[i]).ToArray();
        for (int frame = 0; frame < 1200 && hit().Length == 0; frame++)
        {
            SceneHost.Frame();
        }
        Assert.InRange(hit().Length, 2, 7);
        Assert.All(hit(), i => Assert.Equal(before[i] - 1, blocks[i].NumValue));
        Assert.All(SceneHost.FindAll<Bullet>(false), b => Assert.IsType<Blowout>(b));
    }

    /// <summary> BuildRule: counts follow the sin² cycle, an item every 5th line, a bomb every 8th, points rise. </summary>
    [Fact]
    public void BuildRuleCountsPointsAndCycles()
    {
        GameRun.Start();
        UnityEngine.Random.InitState(3);
        SceneLinePart line = NewLine(28);
        Assert.Null(BuildRule.Instance().GetCreatRule(0, line.transform));
        Manager_Game.Instance.isGameRounding = true;
        BuildRule.Instance().GetCreatRule(-1, line.transform);
        Assert.Empty(Blocks(line));

        var lines = new List<(Type type, int number)[]>();
        for (int n = 1; n <= 40; n++)
        {
            BuildRule.Instance().GetCreatRule(n, line.transform);
            lines.Add(Numbered(line).Select(b => (b.GetType(), b.NumValue)).ToArray());
            Array.ForEach(Blocks(line), b => b.DestroyEntity());
        }
        Func<int, Type, int> count = (n, type) => lines[n - 1].Count(b => b.type == type);
        Func<int, int[]> points = n => lines[n - 1].Select(b => b.number).OrderBy(v => v).ToArray();
        Assert.Equal(new[] { 2, 4, 6, 9, 11, 13, 15 }, points(1));
        Assert.Equal(new[] { 4, 9, 14, 18 }, points(5));
        Assert.Equal(13, count(8, typeof(PropObstacle)));
        Assert.Equal(new[] { 21, 42, 63, 84, 105 }, points(40));
        for (int n = 1; n <= 40; n++)
        {
            Assert.Equal(n % 5 == 0 ? 1 : 0, count(n, typeof(AuxiliaryProp)));
            Assert.Equal(n % 8 == 0 ? 1 : 0, count(n, typeof(BlowPropObstacle)));
            Assert.InRange(count(n, typeof(PropObstacle)), 3, 14);
        }

        BuildRule.Instance().ResetData();
        BuildRule.Instance().GetCreatRule(0, line.transform);
        Assert.Equal(new[] { 2, 4, 6, 9, 11, 13, 15 }, Numbered(line).Select(b => b.NumValue).OrderBy(v => v));
    }

    /// <summary> SceneLinePart: a connected cluster on the hex grid, dead blocks in the rest and the border. </summary>
    [Fact]
    public void SceneLinePartFillsAClusterAndPadsWithDeadBlocks()
    {
        GameRun.Start();
        SceneLinePart line = NewLine();
        Assert.Equal(Vector3.zero, line.GetMinObstaclePos());
        List<int> types = new List<int> { 1, 1, 2 }, points = new List<int> { 7, 5, 6 };
        line.Creat(types, points);
        Assert.Empty(types.Concat(points));
        var cells = Blocks(line).Select(b => (Mathf.Round(b.transform.position.x * 100), Mathf.Round(b.transform.position.y * 100))).OrderBy(c => c);
        Assert.Equal(new[] { (-630f, -364f), (-630f, 364f), (0f, -727f), (0f, 0f), (0f, 727f), (630f, -364f), (630f, 364f) }, cells);
        Assert.All(Blocks(line), b => Assert.InRange(b.transform.position.z, -10, 0));
        PropObstacle[] cluster = Numbered(line);
        Assert.Equal(new[] { 5, 6, 7 }, cluster.Select(b => b.NumValue).OrderBy(v => v));
        Assert.Single(cluster, b => b is AuxiliaryProp);
        Assert.All(cluster, b => Assert.Contains(cluster, o => Mathf.Abs(Vector3.Distance(Across(o.transform.position), Across(b.transform.position)) - 7.27f) < 0.01f));
        Assert.Equal(cluster.First(b => b.NumValue == 5).TextMeshs[0].transform.position, line.GetMinObstaclePos());

        types = Enumerable.Repeat(1, 9).ToList();
        NewLine().Creat(types, Enumerable.Range(1, 9).ToList());
        Assert.Equal(2, types.Count);

        // 12 wide: the side columns (x ±6.3) lie in the edge margin, so they only ever hold dead blocks.
        SceneLinePart narrow = NewLine(12);
        narrow.Creat(new List<int> { 1, 1, 1, 1 }, new List<int> { 1, 2, 3, 4 });
        Assert.Equal(3, Numbered(narrow).Length);
        Assert.All(Numbered(narrow), b => Assert.Equal(0, b.transform.position.x, 3));
        Assert.Equal(4, narrow.GetComponentsInChildren<BlockDead>().Length);
    }

    /// <summary> A dead block ignores hits, and breaks (as under an immune plane) without points. </summary>
    [Fact]
    public void DeadBlocksIgnoreHitsAndBreakWithoutPoints()
    {
        GameRun.Start();
        BlockDead dead = Spawn<BlockDead>("deadBlock", NewLine().transform, new Vector3(0, 60, 0));
        Assert.False(dead.Reaction(HitObstacle.ActionID, int.MaxValue));
        Assert.Equal(int.MaxValue, dead.NumValue);
        dead.NumValue = 0;
        Assert.False(dead.gameObject.activeSelf);
        Assert.Equal(0, Score);
    }
}
