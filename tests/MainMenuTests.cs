/*
 * Exercises the main menu through Boot, clicks, slides and drags: the donation slider's amount
 * text, dot sprite and logged request; the whole-dollar sprite slider; the canvas-based layout;
 * the hidden Apple donation objects; the restore button on Apple platforms; and the locked
 * Director's Cut preview. Layout results are compared with VectorComparer, which allows a
 * difference of 0.01.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainMenuTests : GameTest
{
    [Fact]
    public void TheChosenDonationReachesTheDonationUrl()
    {
        Boot();
        Play("click DonationsButton");
        controllerDonation donation = Find<controllerDonation>("DonationButton");
        // Every checked value fits an amount of 4 + 2.5 × slider value: 0.1 gives 4.25, 0.4 gives
        // 5.00 and 0.5 gives 5.25, always shown with two decimals. The dot sprite moves from index
        // 0 to 1 to 2 across those same values.
        Assert.Equal("4.00", donation.text.text);

        Play("slide DonationSlider 0.5");
        Assert.Equal("5.25", donation.text.text);
        Assert.Same(donation.sliderDots[2], donation.sliderDot.GetComponent<Image>().sprite);
        Play("button DonationButton", "click DonateButton");
        // Both logged donation requests must carry the chosen amount, 5.25.
        Assert.Contains("business=my@paypalemail.com&lc=CA&amount=5.25&item_name=Donation&currency_code=CAD", Log);
        Assert.Contains("business=support@bralanix.example&lc=CA&amount=5.25&item_name=Donation", Log);
    }

    [Fact]
    public void DonationTextTruncatesToCentsAndPadsWholeDollars()
    {
        Boot();
        Play("click DonationsButton");
        controllerDonation donation = Find<controllerDonation>("DonationButton");
        donation.slider.value = 0.1f;
        Assert.Equal("4.25", donation.text.text);
        Assert.Same(donation.sliderDots[0], donation.sliderDot.GetComponent<Image>().sprite);
        donation.slider.value = 0.4f;
        Assert.Equal("5.00", donation.text.text);
        Assert.Same(donation.sliderDots[1], donation.sliderDot.GetComponent<Image>().sprite);
    }

    [Fact]
    public void DraggingTheSpriteSliderStepsTheAmountInWholeDollars()
    {
        Boot();
        Play("click DonationsButton");
        controllerDonationSlider slider = Find<controllerDonationSlider>("SpriteSlider");
        // Dragging moves the amount in whole dollars from $4.00. A drag to 960 gives $5.00 with
        // sprite 2, and a drag far past the end stops the button at x 2.875 with $6.00.
        Assert.Equal("$4.00", slider.sliderDonateText.text);

        Play("drag 636 960");
        Assert.Equal("$5.00", slider.sliderDonateText.text);
        Assert.Same(slider.sliderButtons[2], slider.sliderButton.GetComponent<SpriteRenderer>().sprite);
        Play("drag 960 2000");
        Assert.Equal(2.875f, slider.sliderButton.transform.position.x, 3);
        Assert.Equal("$6.00", slider.sliderDonateText.text);
    }

    [Fact]
    public void MainMenuLayoutFollowsTheCanvasAndTheSliderBranchAppliesItsSize()
    {
        Boot();
        RectTransform vcr = Find<RectTransform>("VCR");
        // The main menu's VCR is 1248 by 108 at x -288; on a 1920 by 1080 canvas these equal 0.65
        // and 0.1 of its size and -0.15 of its width.
        Assert.Equal(new Vector2(1248, 108), (Vector2)vcr.sizeDelta, new VectorComparer());
        Assert.Equal(new Vector2(-288, 0), vcr.anchoredPosition, new VectorComparer());
        Assert.Equal(new Vector2(357.6f, 216), Find<RectTransform>("PlayButtonImage").anchoredPosition, new VectorComparer());
        Assert.Equal(new Vector2(290.88f, 108), Find<RectTransform>("PlayButtonImage").sizeDelta, new VectorComparer());
        Assert.Equal(new Vector2(360, 54), Find<RectTransform>("ContinueButtonImage").anchoredPosition, new VectorComparer());

        Play("click DonationsButton");
        // With aspect toggling off and a 1000 by 500 canvas, the slider is sized 0.15 by 0.1 of it
        // (150, 50) and placed at 0.25 and -0.1 (250, -50), while the donation button fills the
        // whole canvas.
        Find<initializeMainMenu>("DonationSlider").toggleAspectRatio = false;
        Find<RectTransform>("Canvas").sizeDelta = new Vector2(1000, 500);
        Scenes.Run(0.1f);
        Assert.Equal(new Vector2(150, 50), Find<RectTransform>("DonationSlider").sizeDelta, new VectorComparer());
        Assert.Equal(new Vector2(250, -50), Find<RectTransform>("DonationSlider").anchoredPosition, new VectorComparer());
        Assert.Equal(new Vector2(1000, 500), Find<RectTransform>("DonationButton").sizeDelta, new VectorComparer());
    }

    [Fact]
    public void AppleDonationObjectsStayHidden()
    {
        Boot();
        // The component hides all three objects it is given and keeps hiding them: reactivating
        // the button is undone within the next 0.1 s.
        exceptionAppleDonations exception = new GameObject("AppleDonations").AddComponent<exceptionAppleDonations>();
        exception.donationHotspot = new GameObject("DonationHotspot");
        exception.donationText = new GameObject("DonationText");
        exception.donationButton = new GameObject("DonateButton");
        Scenes.Run(0.1f);
        Assert.False(exception.donationHotspot.activeSelf || exception.donationText.activeSelf || exception.donationButton.activeSelf);
        exception.donationButton.SetActive(true);
        Scenes.Run(0.1f);
        Assert.False(exception.donationButton.activeSelf);
    }

    [Fact]
    public void RestoreIsOfferedOnlyOnApplePlayersAndSwappedOnceRestored()
    {
        Boot();
        // The constructor sets the Linux player, where restore is hidden; on iPhone it is shown,
        // and clicking it swaps in the restored button playing generalFadeIn.
        Assert.False(Find<controllerMainMenu>("MainMenu").restoreButton.activeSelf);

        Application.platform = RuntimePlatform.IPhonePlayer;
        Boot();
        controllerMainMenu menu = Find<controllerMainMenu>("MainMenu");
        Assert.True(menu.restoreButton.activeSelf);
        Play("click RestoreButton");
        Assert.False(menu.restoreButton.activeSelf);
        Assert.True(menu.restoredButton.activeSelf);
        Assert.Equal("generalFadeIn", menu.restoredButton.GetComponent<Animator>().currentState);
    }

    [Fact]
    public void DirectorsCutIsLockedUntilBoughtThenTheCentredPreviewLoadsItsScene()
    {
        Boot();
        // The store declines the purchase, so the lock stays and the three previews show their
        // scenes in order.
        Play("click DirectorsCutButton", "click PurchaseDCButton");
        Assert.Contains("OnPurchaseFailed: FAIL. Product: directors_cut, PurchaseFailureReason: PaymentDeclined", Log);
        Assert.True(Object("lockDC").activeSelf);
        Assert.Equal(new[] { "DCScene2", "DCSceneBed", "DCSceneKit" }, new[] { "0", "1", "2" }.Select(n => Find<Image>(n).sprite.name));

        Vector3 before = Find<RectTransform>("0").anchoredPosition3D;
        Play("drag 200 900", "wait 1");
        Assert.NotEqual(before, Find<RectTransform>("0").anchoredPosition3D);

        // The X key unlocks the cut: the lock is destroyed and the purchase button hidden.
        Play("key X", "wait 0.2");
        Assert.Null(Object("lockDC"));
        Assert.False(Find<controllerDirectorsCut>("Canvas").purchaseDCGO.activeSelf);
        Play("click Canvas", "wait 1");
        // The centred preview is the one with the greatest z; pressing it loads the scene named by
        // its sprite.
        string centred = new[] { "0", "1", "2" }.OrderBy(n => Find<RectTransform>(n).anchoredPosition3D.z).Last();
        string scene = Find<Image>(centred).sprite.name;
        Play("button " + centred, "wait 2");
        Assert.Equal(scene, ActiveScene);
    }
}

public class VectorComparer : System.Collections.Generic.IEqualityComparer<Vector2>
{
    public bool Equals(Vector2 a, Vector2 b) { return System.Math.Abs(a.x - b.x) < 0.01 && System.Math.Abs(a.y - b.y) < 0.01; }
    /// <summary>
    /// Every vector hashes to 0, so matching always falls to Equals and its 0.01 tolerance.
    /// </summary>
    public int GetHashCode(Vector2 v) { return 0; }
}
