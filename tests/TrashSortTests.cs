/*
 * Runs one trash-sorting round end to end. It waits out the intro while the click block is up,
 * drops a matching item into PLcont and checks it is sorted, then drops a mismatched item and
 * checks that it is sent back and the wrong-answer reactions play.
 */
using UnityEngine;
using Xunit;

public class TrashSortTests
{
    [Fact]
    public void RightDropSortsTheItemAndWrongDropSendsItBack()
    {
        Host.NewScene();
        TrashSortLevel level = TrashSortLevel.Build();
        Player.Run(20);
        Assert.True(level.clickBlock.active);
        Player.Run(15);
        Assert.False(level.clickBlock.active);
        Assert.Equal(new[] { "Kalba" }, level.varle.Triggers());

        TrashSortLevel.Drag(GameObject.Find("PLbottle"), level.PLCont);
        Assert.False(GameObject.Find("PLbottle"));
        Assert.Equal("Good", level.PLCont.Triggers()[^1]);
        // objTotal reads 15 both here and after the wrong drop at the end, so a rejected item must
        // leave the count unchanged.
        Assert.Equal(15, level.game.objTotal);
        Player.Run(3);
        Assert.Equal("Good", level.varle.Triggers()[^1]);
        Assert.False(level.clickBlock.active);

        GameObject jar = GameObject.Find("STjar");
        TrashSortLevel.Drag(jar, level.PLCont);
        Assert.Equal(new Vector3(0, 1, -1), jar.transform.position);
        Assert.Equal("No", level.varle.Triggers()[^1]);
        Assert.Equal("Bad", level.PLCont.Triggers()[^1]);
        Assert.True(level.clickBlock.active);
        Player.Run(8);
        Assert.Equal("BadLong", level.varle.Triggers()[^1]);
        Assert.True(level.varle.Playing(4));
        Assert.False(level.clickBlock.active);
        Assert.Equal(15, level.game.objTotal);
    }
}
