/*
 * Checks that a rewarded video, once requested and shown, sets ConstantManager.adCompleted, and
 * that showing it again without a new request prints the not-loaded error instead.
 */
using Xunit;

public class AdTests : GameTest
{
    [Fact]
    public void ShownRewardedVideoSetsAdCompleted()
    {
        GoogleAd.Instance.RequestRewardBasedVideo();
        GoogleAd.Instance.ShowRewaredAd();

        Assert.True(ConstantManager.adCompleted);
    }

    [Fact]
    public void VideoIsUsedUpUntilTheNextRequest()
    {
        GoogleAd.Instance.RequestRewardBasedVideo();
        GoogleAd.Instance.ShowRewaredAd();
        // Cleared so that only the second show could set it again.
        ConstantManager.adCompleted = false;

        GoogleAd.Instance.ShowRewaredAd();

        Assert.False(ConstantManager.adCompleted);
        Assert.Contains("[error] Ad not loaded", Printed());
    }
}
