using UnityEngine;
using Xunit;

public class StartTests
{
    /// <summary> Job 1: the start loads the tables, registers the tasks, makes the previews and opens the lobby. </summary>
    [Fact]
    public void StartOpensTheLobbyWithThePlaneFigures()
    {
        GameRun.Start();
        string log = GameRun.Log;
        Assert.Contains("注册任务：TaskList" + TableManager.Instance.GetTableIDs(Tables.Achievement).Length, log);
        Assert.True(log.IndexOf("注册任务") < log.IndexOf("State_Load切换到StateMachines.State_Lobby"));
        Assert.Equal(TableManager.Instance.GetTableIDs(Tables.Plane).Length, ManagerChoice_Scene.Instance.planecamerasDict.Count);
        Assert.NotNull(ManagerChoice_Scene.Instance.planecamerasDict[0].targetTexture);
        Assert.Equal(0, Manager_Game.Instance.Player.PlaneID);

        string screen = GameRun.Do("screen");
        Assert.StartsWith("UI_Lobby", screen);
        Assert.Contains("bestText: 0", screen);
        Assert.Contains("speedInfoText: 5", screen);
        Assert.Contains("powerInfoText: 1", screen);
        Assert.Contains("fireInfoText: X1", screen);
        Assert.Contains("plane: (0.0, -1.5, 0.0)", screen);
        // A panel with no child and no resource is no panel.
        Assert.Null(UIManager.Instance.GetUI("UI_None", true));
    }
}
