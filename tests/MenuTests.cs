/*
 * Checks the mission selection screen and the result screen: unlocked pages, paging limits, the
 * exit dialog and its links, and how finishing a level changes the stored unlock count. Selection
 * looks up the live LevelSelection each time it is read, so it still works after a scene change.
 * Locked treats the first child of a page's level button being active as that page being locked.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    static LevelSelection Selection => Object.FindObjectOfType<LevelSelection>();

    static bool Locked(int page) => Selection.levelButton[page].transform.GetChild(0).gameObject.activeSelf;

    [Fact]
    public void LevelSelectionUnlocksLevelOneAndLoadsOnlyUnlockedPages()
    {
        Start("Mission Selection");
        // A fresh start must leave UnlockedLevel at 1, so only the first page is open.
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevel"));
        Assert.Equal("Mission 1", Selection.levelButton[0].transform.parent.GetChild(1).GetComponent<Text>().text);
        Assert.False(Locked(0));
        Assert.True(Active("Select Button"));

        Run("click LevelSelection.RightFun");
        Assert.True(Active("Page 2") && !Active("Page 1") && Active("Left Arrow") && Active("Right Arrow"));
        Assert.True(Locked(1));
        Assert.False(Active("Select Button"));
        // Loading a locked level does nothing: three seconds later the scene is still the
        // selection screen.
        Run("click LevelSelection.LoadLevel 2", "wait 3");
        Assert.Equal("Mission Selection", Scene);

        Run("click LevelSelection.leftFun");
        Assert.False(Active("Left Arrow"));
        // The load takes about two seconds: at 1.9 the loading screen shows in the old scene, and
        // at 2.1 the level is up.
        string printed = Run("click LevelSelection.LoadLevel 1", "wait 1.9");
        Assert.True(Active("Loading"));
        Assert.Equal("Mission Selection", Scene);
        printed += Run("wait 0.2");
        Assert.Equal("Level1", Scene);
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        Assert.Contains("ads: load ad", printed);
    }

    [Fact]
    public void PagingStopsAtTheEndsAndFollowsTheStoredUnlockCount()
    {
        // With three levels unlocked, pages 0 to 2 carry mission labels and page 3 reads Locked.
        Start("Mission Selection", "UnlockedLevel", 3);
        Assert.Equal("Mission 3", Selection.levelButton[2].transform.parent.GetChild(1).GetComponent<Text>().text);
        Assert.Equal("Locked", Selection.levelButton[3].transform.parent.GetChild(1).GetComponent<Text>().text);
        // Going left from page 0 must keep the page number at 0.
        Run("click LevelSelection.leftFun");
        Assert.Equal(0, Selection.pageNo);
        Run("click LevelSelection.RightFun", "click LevelSelection.RightFun");
        Assert.True(Active("Select Button"));
        Assert.False(Locked(2));
        Run("click LevelSelection.RightFun");
        Assert.False(Active("Select Button"));
        // Three clicks so far plus sixteen here make nineteen, reaching index 19, the last page,
        // which is named Page 20.
        for (int i = 3; i < 19; i++)
        {
            Run("click LevelSelection.RightFun");
        }
        Assert.True(Active("Page 20") && Active("Left Arrow"));
        Assert.False(Active("Right Arrow"));
    }

    [Fact]
    public void ExitDialogOpensAndClosesAndTheLinksWork()
    {
        Start("Mission Selection");
        Run("key Cancel");
        Assert.True(Active("Exit Dialog"));
        Assert.False(Get<GUITexture>("IAS_Handler").enabled);
        Assert.False(Get<GUITexture>("Ad 1").enabled);
        // The two ad images appear only after a short delay, so they are checked after 0.6
        // seconds.
        Run("wait 0.6");
        Assert.True(Get<GUITexture>("Ad 1").enabled && Get<GUITexture>("Ad 2").enabled);
        Run("key Cancel");
        Assert.False(Active("Exit Dialog"));
        Assert.True(Get<GUITexture>("IAS_Handler").enabled);
        Assert.False(Get<GUITexture>("Ad 1").enabled);
        Run("key Cancel", "wait 1", "click LevelSelection.NoFun");
        Assert.False(Active("Exit Dialog"));
        Assert.False(Get<GUITexture>("Ad 1").enabled);

        string printed = Run("click LevelSelection.Rate", "click LevelSelection.Moreapp");
        Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.constructioncitymachinescrewsim", printed);
        Assert.Contains("open https://play.google.com/store/apps/developer?id=JalbeRex", printed);
        Run("click LevelSelection.Quit", "wait 1");
        // A second after Quit, the dialog must have moved to x = 0 in its parent.
        Assert.Equal(0, Selection.exitdlg.transform.localPosition.x);
        Run("click LevelSelection.YesFun");
        Assert.True(Engine.quit);

        Start("Mission Selection");
        Run("click LevelSelection.BackButton");
        Assert.Equal("Main Menu", Scene);
    }

    [Fact]
    public void ResultScreenUnlocksTheNextLevelAndShowsItsButtonsInTurn()
    {
        Start("Level3");
        Run("move Rod1 0 0 40", "wait 0.1", "move Rod2 0 0 40", "wait 0.1", "move Rod3 0 0 40", "wait 0.1");
        Assert.Equal("GameOver", Scene);
        Assert.True(Active("Level Completed"));
        Assert.False(Active("Level Failed"));
        // Finishing level 3 raises UnlockedLevel to 4, one past it.
        Assert.Equal(4, PlayerPrefs.GetInt("UnlockedLevel"));
        // The result buttons appear in turn about half a second apart: menu by 0.6 seconds,
        // restart by 1.1 and next by 1.6.
        Run("wait 0.6");
        Assert.True(Active("Menu Button") && !Active("Restart Button"));
        Run("wait 0.5");
        Assert.True(Active("Restart Button") && !Active("Next Button"));
        Run("wait 0.5");
        Assert.True(Active("Next Button"));
        Run("click GameOver.Next");
        Assert.Equal("Level4", Scene);
        Assert.Equal(4, PlayerPrefs.GetInt("Level"));
    }

    [Fact]
    public void ResultScreenBranches()
    {
        Start("GameOver", "GameOver", "Failed", "Level", 5, "UnlockedLevel", 5);
        Run("wait 2");
        Assert.True(Active("Level Failed") && !Active("Level Completed"));
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));
        Run("click GameOver.GORestartFun");
        Assert.Equal("Level5", Scene);

        Start("GameOver", "GameOver", "LevelCompleted", "Level", 3, "UnlockedLevel", 5);
        // Finishing level 3 when 5 are already unlocked must not lower the count.
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedLevel"));

        Start("GameOver", "GameOver", "LevelCompleted", "Level", 20, "UnlockedLevel", 20);
        Run("wait 2");
        Assert.True(Active("Level Completed") && Active("Restart Button"));
        // After the last level, 20, there is no Next button and the count stays at 20.
        Assert.False(Active("Next Button"));
        Assert.Equal(20, PlayerPrefs.GetInt("UnlockedLevel"));
        Run("click GameOver.MenuFun");
        Assert.Equal("Mission Selection", Scene);
    }
}
