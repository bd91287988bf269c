/*
 * Checks the menu scene's behaviour by driving it through the inherited Launch and Type calls with
 * command strings such as "press Name" or "wait 1", then reading the printed output they return,
 * the stored PlayerPrefs and the objects found by Shown. A null from Shown is how the assertions
 * treat an object as hidden. Within a test, a second Launch keeps the PlayerPrefs written earlier,
 * so restarts can be checked. Several tests depend on the order of their commands, because each
 * press acts on the screen left by the one before.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void FirstLaunchTurnsSoundAndMusicOnAndShowsTheBanner()
    {
        // Launch with no commands only runs the startup path, so this shows the defaults written
        // when no settings are stored yet.
        string printed = Launch();

        Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsMusic"));
        Assert.True(Shown("audioSource").GetComponent<AudioSource>().enabled);
        Assert.True(Shown("audioSource_BG").GetComponent<AudioSource>().enabled);
        Assert.NotNull(Shown("hat_Items 0"));
        // Cutting the output at the first "[hide] coins" and trimming means the banner line must
        // be the last thing printed before the coins are hidden.
        Assert.EndsWith("[ad] banner shown", printed.Substring(0, printed.IndexOf("[hide] coins")).Trim());
    }

    [Fact]
    public void LaterLaunchRestoresSettingsAndWornItems()
    {
        PlayerPrefs.SetInt("IsSound", 0);
        PlayerPrefs.SetInt("IsMusic", 0);
        PlayerPrefs.SetInt("Hats", 3);
        PlayerPrefs.SetInt("Glasses", 2);
        PlayerPrefs.SetInt("Shirts", 4);
        PlayerPrefs.SetInt("Face", 5);

        Launch();

        Assert.False(Shown("audioSource").GetComponent<AudioSource>().enabled);
        Assert.False(Shown("audioSource_BG").GetComponent<AudioSource>().enabled);
        Assert.NotNull(Shown("hat_Items 3"));
        Assert.NotNull(Shown("glasses_Items 2"));
        Assert.NotNull(Shown("shirt_Items 4"));
        Assert.NotNull(Shown("face_Items 5"));
        Assert.Null(Shown("hat_Items 0"));
    }

    [Fact]
    public void ArenaScreenShowsCoinsAndLocksOnPaidArenasNotBought()
    {
        PlayerPrefs.SetInt("TotalCoins", 700);
        // The assertions pair the key PurchasedLevel_6 with lock index 2 and leave locks 0 and 5
        // on, so lock indices do not match the stored key numbers.
        PlayerPrefs.SetInt("PurchasedLevel_6", 1);

        string printed = Launch("press Play_Menu_Btn");

        Assert.Contains("[text] coins/coinsText = 700", printed);
        Assert.Null(Shown("menuScreen"));
        Assert.NotNull(Shown("purchasedArena 0"));
        Assert.Null(Shown("purchasedArena 2"));
        Assert.NotNull(Shown("purchasedArena 5"));

        // Type continues in the same running scene, so Back acts on the arena screen opened above.
        Type("press Back_Arena_Btn");
        Assert.NotNull(Shown("menuScreen"));
        Assert.Null(Shown("selectArenaScreen"));
        Assert.Null(Shown("coins"));
    }

    [Fact]
    public void ChoosingAnArenaShowsPlayOrBuyAndStoresIt()
    {
        // Buy is pressed before any arena is chosen, and the output reports that press as a button
        // that is not showing instead of a purchase.
        string printed = Launch("press Play_Menu_Btn", "press Buy_Arena_Btn", "press SelectArena_Bttn 2");

        Assert.Contains("Buy_Arena_Btn is not showing", printed);
        Assert.NotNull(Shown("playButton_arena"));
        Assert.Null(Shown("buyButton_arena"));
        Assert.Equal(2, PlayerPrefs.GetInt("SelectedArena"));

        // Arena 2 shows Play while arena 3 shows Buy, and the selection border and SelectedArena
        // follow the last choice.
        Type("press SelectArena_Bttn 3");
        Assert.Null(Shown("playButton_arena"));
        Assert.NotNull(Shown("buyButton_arena"));
        Assert.NotNull(Shown("selectedBorder_Arena 3"));
        Assert.Null(Shown("selectedBorder_Arena 2"));
        Assert.Equal(3, PlayerPrefs.GetInt("SelectedArena"));
    }

    [Fact]
    public void BuyingAnArenaTakes500CoinsAndStaysBoughtAfterARestart()
    {
        PlayerPrefs.SetInt("TotalCoins", 600);

        // 600 coins minus the 500 price leaves 100, and buying arena 4 hides lock index 1.
        string printed = Launch("press Play_Menu_Btn", "press SelectArena_Bttn 4", "press Buy_Arena_Btn");

        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Contains("[text] coins/coinsText = 100", printed);
        Assert.Contains("[hide] selectArenaScreen/purchasedArena 1", printed);
        Assert.NotNull(Shown("playButton_arena"));
        Assert.NotNull(Shown("sucessfullyBought_Arena"));

        // The restart reads the bought state back from PlayerPrefs, so the lock stays hidden and
        // Play stays showing.
        Launch("press Play_Menu_Btn", "press SelectArena_Bttn 4");
        Assert.Null(Shown("purchasedArena 1"));
        Assert.NotNull(Shown("playButton_arena"));
    }

    [Fact]
    public void BuyingAnArenaWithoutEnoughCoinsShowsTheErrorDialogOnly()
    {
        // 499 is one coin short of the 500 price, so neither the coins nor the lock nor the Buy
        // button change.
        PlayerPrefs.SetInt("TotalCoins", 499);

        Launch("press Play_Menu_Btn", "press SelectArena_Bttn 4", "press Buy_Arena_Btn");

        Assert.NotNull(Shown("errorDialogBox_Arena"));
        Assert.Null(Shown("sucessfullyBought_Arena"));
        Assert.Equal(499, PlayerPrefs.GetInt("TotalCoins"));
        Assert.NotNull(Shown("purchasedArena 1"));
        Assert.NotNull(Shown("buyButton_arena"));
    }

    [Theory]
    [InlineData("Hat_Selection_Btn", "Hat_Seleted_Btn", "Buy_Hat_Btn", "Back_Hat_Btn", "hat_Items", "hat_Items_Price", "Hats", "PurchasedHat_")]
    [InlineData("Shirts_Selection_Btn", "Shirts_Seleted_Btn", "Buy_Shirt_Btn", "Back_Shirt_Btn", "shirt_Items", "shirt_Items_Price", "Shirts", "PurchasedShirt_")]
    [InlineData("Glasses_Selection_Btn", "Glasses_Seleted_Btn", "Buy_Glasses_Btn", "Back_Glasses_Btn", "glasses_Items", "glasses_Items_Price", "Glasses", "PurchasedGlasses_")]
    [InlineData("Face_Selection_Btn", "Face_Seleted_Btn", "Buy_Face_Btn", "Back_Face_Btn", "face_Items", "face_Items_Price", "Face", "PurchasedFace_")]
    public void CustomizingWearsFreeOrBoughtItemsAndPutsTheStoredOneBackOtherwise(string open, string choose, string buy, string back, string items, string badges, string key, string purchased)
    {
        // Choosing item 1 wears it and shows price badge 0, so item 1 counts as owned and Back
        // stores it under the category key.
        Launch("press Customize_Menu_Btn", "press " + open, "press " + choose + " 1");
        Assert.NotNull(Shown(badges + " 0"));
        Assert.NotNull(Shown(items + " 1"));
        Assert.Null(Shown(items + " 0"));
        Type("press " + back);
        Assert.Equal(1, PlayerPrefs.GetInt(key));

        // Not bought: worn while chosen, Buy shows, and Back puts the stored item back.
        Type("press " + open, "press " + choose + " 4");
        Assert.NotNull(Shown(items + " 4"));
        // Back hides the Buy button, so pressing it afterwards only prints that it is not showing.
        Assert.Contains(buy + " is not showing", Type("press " + back, "press " + buy));
        Assert.Null(Shown(items + " 4"));
        Assert.NotNull(Shown(items + " 1"));
        Assert.Equal(1, PlayerPrefs.GetInt(key));

        // TotalCoins was never set in this test, so the first purchase fails and shows the error
        // dialog, which is shared with the arena screen.
        Type("press " + open, "press " + choose + " 4", "press " + buy);
        Assert.NotNull(Shown("errorDialogBox_Arena"));
        PlayerPrefs.SetInt("TotalCoins", 500);
        Type("press CloseDialog_Btn", "press " + buy);
        Assert.Equal(0, PlayerPrefs.GetInt("TotalCoins"));
        // Buying item 4 stores its flag under suffix 5 and hides price badge 2, so these numbers
        // differ from the item index.
        Assert.Equal(1, PlayerPrefs.GetInt(purchased + "5"));
        Assert.Null(Shown(badges + " 2"));
        Assert.NotNull(Shown("sucessfullyBought_Arena"));
        Type("press CloseDialog_Btn", "press " + back);
        Assert.Equal(4, PlayerPrefs.GetInt(key));

        // The relaunch keeps the stored key of 4, so the bought item is worn again at startup.
        Launch();
        Assert.NotNull(Shown(items + " 4"));
    }

    [Theory]
    [InlineData("Hat_Selection_Btn", "Back_Hat_Btn", "hat_Items", "Hats", "PurchasedHat_")]
    [InlineData("Shirts_Selection_Btn", "Back_Shirt_Btn", "shirt_Items", "Shirts", "PurchasedShirt_")]
    [InlineData("Glasses_Selection_Btn", "Back_Glasses_Btn", "glasses_Items", "Glasses", "PurchasedGlasses_")]
    [InlineData("Face_Selection_Btn", "Back_Face_Btn", "face_Items", "Face", "PurchasedFace_")]
    public void BackWithoutChoosingKeepsTheWornItem(string open, string back, string items, string key, string purchased)
    {
        PlayerPrefs.SetInt(key, 3);
        // Adding the int 4 to the string gives a key such as PurchasedHat_4, which marks the
        // stored item 3 as bought in the way item 4 mapped to suffix 5 above.
        PlayerPrefs.SetInt(purchased + 4, 1);

        // No item is chosen, so Back must leave the stored item 3 in place and not fall back to
        // item 0.
        Launch("press Customize_Menu_Btn", "press " + open, "press " + back);

        Assert.Equal(3, PlayerPrefs.GetInt(key));
        Assert.NotNull(Shown(items + " 3"));
        Assert.Null(Shown(items + " 0"));
    }

    [Fact]
    public void SettingsShowTheStoredStateAndSwitchTheSources()
    {
        // Only music is stored as off, so sound keeps its default of on.
        PlayerPrefs.SetInt("IsMusic", 0);

        Launch("press Setting_Menu_Btn");
        Assert.NotNull(Shown("soundOnButton"));
        Assert.Null(Shown("soundOffButton"));
        Assert.NotNull(Shown("musicOffButton"));

        // The click is heard as sound goes off, and not after.
        Assert.Contains("[sound] audioSource plays buttonClick", Type("press SoundOff_Btn"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsSound"));
        Assert.False(Shown("audioSource").GetComponent<AudioSource>().enabled);
        Assert.DoesNotContain("[sound]", Type("press MusicOn_Btn"));
        Assert.Equal(1, PlayerPrefs.GetInt("IsMusic"));
        Assert.True(Shown("audioSource_BG").GetComponent<AudioSource>().enabled);

        // Turning sound back on and music off checks both switches in the other direction.
        Type("press SoundOn_Btn", "press MusicOff_Btn");
        Assert.Equal(1, PlayerPrefs.GetInt("IsSound"));
        Assert.Equal(0, PlayerPrefs.GetInt("IsMusic"));
        Assert.False(Shown("audioSource_BG").GetComponent<AudioSource>().enabled);
    }

    [Fact]
    public void RewardedVideoPays100CoinsOnce()
    {
        // The wait step gives the video time to finish before the 100 coins are paid and the
        // success dialog shows.
        string printed = Launch("press ShowRewardedAd", "wait 1");

        Assert.Equal(100, PlayerPrefs.GetInt("TotalCoins"));
        Assert.Contains("[text] coins/coinsText = 100", printed);
        Assert.NotNull(Shown("sucessfullyGotCoins"));

        // A second view adds another 100, bringing the total to 200.
        Type("press CloseDialog_Btn", "press ShowRewardedAd");
        Assert.Equal(200, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void ClosingADialogHidesIt()
    {
        // Without the Facebook environment variable, sharing to Facebook shows the error dialog.
        Launch("press ShareScreenshotOnFB");
        Assert.NotNull(Shown("errorDialogBox_FBShare"));

        Type("press CloseDialog_Btn");

        Assert.Null(Shown("errorDialogBox_FBShare"));
        Assert.NotNull(Shown("menuScreen"));
    }

    [Fact]
    public void RateAndMoreOpenTheStore()
    {
        // Rate Us opens a store details link and More opens a store search link.
        string printed = Launch("press RateUs_Brn", "press More_Btn");

        Assert.Contains("[url] market://details?id=", printed);
        Assert.Contains("[url] market://search?q=", printed);
    }

    [Fact]
    public void ShareAndShareSheetShowWhatIsShared()
    {
        string printed = Launch("press Share_Btn", "press ShareViaShareSheet");

        // Removing carriage returns lets the "\n" in the expected text match output that uses
        // Windows line endings.
        Assert.Contains("its awesome Share it!\nhttps://play.google.com/store/apps/details?id=", printed.Replace("\r", ""));
        Assert.Contains("[share] share sheet: Share this awesome game : itms-apps://", printed);
    }

    [Fact]
    public void FacebookShareWithFacebookPostsAScreenshot()
    {
        // The environment variable is set for the whole process, so the share takes the Facebook
        // path and posts a screenshot instead of showing the error dialog.
        System.Environment.SetEnvironmentVariable("DEVICE_HAS_FACEBOOK", "1");

        string printed = Launch("press ShareScreenshotOnFB");

        Assert.Contains("[share] Facebook post with a screenshot", printed);
        Assert.Null(Shown("errorDialogBox_FBShare"));
    }
}
