// The rules that the jobs rest on, related cases together.
using UnityEngine;
using Xunit;

public class RuleTests : SceneTest
{
    [Fact]
    public void APieceOutOfViewLeapfrogsItsPartnerAndGoesRoundAfterTheSixteenth()
    {
        StartRun();
        MoveBG piece = GameObject.Find("BG_1").GetComponent<MoveBG>();
        piece.mIdx = 15;
        piece.transform.parent.localPosition = new Vector3(-3000, 0, 0);
        Do("wait 0.05");
        Assert.Equal(1, piece.mIdx);
        Assert.Equal(piece.mOther.transform.localPosition.x + piece.mOther.width, piece.transform.localPosition.x);
    }
}
