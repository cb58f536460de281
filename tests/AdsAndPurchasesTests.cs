/*
 * Checks interstitial ads, Mobile Ads start-up and in-app purchases by booting the game through
 * GameTest, then reading the captured log, the static flags and which menus are on. A purchase
 * succeeds only when UnityPurchasing.ApproveNextPurchase is called just before it, and tests call
 * it once per buy. Without approval every product is declined, and Restart shows that approved
 * products are read back from what was saved.
 */
using AC;
using GoogleMobileAds.Api;
using UnityEngine.Purchasing;
using Xunit;

public class AdsAndPurchasesTests : GameTest
{
    [Fact]
    public void AdActionsSetTheTriggerAndShowAnInterstitial()
    {
        Boot();
        // RunList puts both actions in one list, so the trigger is set before the ad action runs;
        // the 0.2 s run gives the ad time to be logged.
        RunList(new ActionCustomSetAdTrigger { adTrigger = visitor2AdTriggers.scene }, new ActionCustomPlayAd());
        Scenes.Run(0.2f);
        Assert.True(initializeTransition.adTrigger);
        Assert.Contains("Interstitial ad shown: YOUR_AD_UNIT_ID", Log);
    }

    [Fact]
    public void MobileAdsInitializesTheClientFromTheFactory()
    {
        MobileAds.Initialize("ca-app-pub-0000000000000000~0000000000");
        Assert.Contains("Mobile Ads initialized with app id ca-app-pub-0000000000000000~0000000000", Log);
    }

    [Fact]
    public void TheStoreDeclinesEveryPurchaseAndNothingIsDelivered()
    {
        Boot();
        initializeInAppPurchases.Instance.BuyHints3();
        initializeInAppPurchases.Instance.BuyHintsAll();
        initializeInAppPurchases.Instance.BuyRemoveAds();
        initializeInAppPurchases.Instance.BuyDirectorsCut();
        foreach (string product in new[] { "hints_3", "hints_unlimited", "remove_ads", "directors_cut" })
            Assert.Contains("Product: " + product + ", PurchaseFailureReason: PaymentDeclined", Log);
        // The 1 is the count Boot grants on a first opening, because FreshProcess starts it at 0;
        // none of the four declined purchases added to it.
        Assert.Equal(1, initializeHints.hintTotal);
        Assert.False(initializeHints.hintUnlock || initializeTransition.adRemovalPaid || controllerDirectorsCut.unlockedDC);
    }

    [Fact]
    public void ApprovedPurchasesAreDeliveredAndOutliveARestart()
    {
        Boot();
        Play("click PlayButton", "wait 1");
        UnityPurchasing.ApproveNextPurchase();
        Play("menu TheVisitor_InGame(1Hints) HintsButton");
        // The hints menu is switched on directly so its 3Hints button can be pressed while the
        // approval is still waiting.
        PlayerMenus.GetMenuWithName("TheVisitor_HintsMenu1").TurnOn(true);
        Play("menu TheVisitor_HintsMenu1 3Hints");
        Assert.Equal(3, initializeHints.hintTotal);
        Assert.True(PlayerMenus.GetMenuWithName("TheVisitor_InGame(3Hints)").IsOn());
        Assert.False(PlayerMenus.GetMenuWithName("TheVisitor_HintsMenu1").IsOn());

        UnityPurchasing.ApproveNextPurchase();
        initializeInAppPurchases.Instance.BuyRemoveAds();
        UnityPurchasing.ApproveNextPurchase();
        initializeInAppPurchases.Instance.BuyDirectorsCut();
        Assert.True(initializeTransition.adRemovalPaid && controllerDirectorsCut.unlockedDC);

        // Restart clears the host and every static through FreshProcess before loading the
        // persisted data, so anything still set afterwards came from disk.
        Restart();
        Assert.Equal(3, initializeHints.hintTotal);
        Assert.True(initializeTransition.adRemovalPaid);
        UnityPurchasing.ApproveNextPurchase();
        initializeInAppPurchases.Instance.BuyHintsAll();
        Restart();
        Assert.True(initializeHints.hintUnlock);
        // Unlimited hints are stored as the unlock flag together with a total of 1000000000.
        Assert.Equal(1000000000, initializeHints.hintTotal);
    }

    [Fact]
    public void BuyingAdRemovalInTheTransitionGoesOnToTheDestination()
    {
        Boot();
        // Setting the trigger before Play makes the transition offer the ad-removal menu; paying
        // there skips the interstitial and continues to Scene1-B.
        initializeTransition.adTrigger = true;
        Play("click PlayButton", "wait 1");
        UnityPurchasing.ApproveNextPurchase();
        Play("menu TheVisitor_AdRemovalMenu1 AdRemoval", "wait 0.5");
        Assert.Equal("Scene1-B", ActiveScene);
        Assert.True(initializeTransition.adRemovalPaid);
        Assert.DoesNotContain("Interstitial ad shown", Log);
    }

    [Fact]
    public void HintCountPicksItsHudMenu()
    {
        Boot();
        // Pairs of hint count and expected HUD menu; a count of 4 already picks the unlimited
        // menu, and a negative count gives no menu.
        foreach (var expected in new[] { (0, "TheVisitor_InGame(0Hints)"), (3, "TheVisitor_InGame(3Hints)"), (4, "TheVisitor_InGame(UnlimitedHints)") })
        {
            initializeHints.hintTotal = expected.Item1;
            Assert.Equal(expected.Item2, controllerMenu.getInGameHintsMenu().title);
        }
        initializeHints.hintTotal = -1;
        Assert.Null(controllerMenu.getInGameHintsMenu());
    }
}
