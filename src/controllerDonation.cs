/*
 * Turns a UI Slider's value into a donation amount in dollars and cents, swaps a dot sprite by
 * which quarter the slider is in, and opens a donation page with that amount when clicked. Start
 * adds two onValueChanged listeners, so every slider move updates both the dot and the text. The
 * text update stores the formatted amount in donationText, and OnClickDonate reads it later. Start
 * also sets the fill image up as a horizontal fill at zero, sized like the empty track.
 */
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class controllerDonation : MonoBehaviour
{
    public Slider slider;
    public Text text;
    /// <summary>
    /// Holds the last formatted amount, which OnClickDonate sends; until the slider first moves it
    /// is this default.
    /// </summary>
    public string donationText = "4.00";
    public float initialDonation = 4;
    /// <summary>
    /// Amount added at the slider's full value: the total is initialDonation + relativeDonation ×
    /// slider value, e.g. 4 + 2.5 × 0.5 = 5.25.
    /// </summary>
    public float relativeDonation = 2.5f;
    private float percentDonation;
    private float donationTotal;
    private float donationDollar;
    private float donationDecimal;
    public GameObject sliderEmpty;
    public GameObject sliderFill;
    public GameObject sliderDot;
    public List<Sprite> sliderDots = new List<Sprite>();

    // Start is called before the first frame update
    void Start()
    {
        // Appends ".00" to the base, so the default 4 shows as "4.00".
        text.text = initialDonation.ToString() + ".00";

        // Both listeners run on every value change; the dot is updated before the text.
        slider.onValueChanged.AddListener((a) =>
        {
            UpdateDonationDot();
        });

        slider.onValueChanged.AddListener((a) =>
        {
            UpdateDonationText();
        });

        Button donationButton = GetComponent<Button>();

        // The click listener is added only when this GameObject is named DonationButton.
        if (this.name == "DonationButton")
        {
            donationButton.onClick.AddListener(OnClickDonate);
        }

        // A horizontal fill with fillAmount 0 starts the fill image empty, and copying sizeDelta
        // from the empty track lines the two up.
        sliderFill.GetComponent<Image>().type = Image.Type.Filled;
        sliderFill.GetComponent<Image>().fillMethod = Image.FillMethod.Horizontal;
        sliderFill.GetComponent<Image>().fillAmount = 0;
        sliderFill.GetComponent<Image>().preserveAspect = false;
        sliderFill.GetComponent<RectTransform>().sizeDelta = sliderEmpty.GetComponent<RectTransform>().sizeDelta;
    }

    // Update is called once per frame
    void Update()
    {   
        // Pressing Z resets the dot to the first sprite, shown as a simple image that keeps its
        // aspect.
        if (Input.GetKeyDown(KeyCode.Z))
        {
            sliderDot.GetComponent<Image>().type = Image.Type.Simple;
            sliderDot.GetComponent<Image>().preserveAspect = true;
            sliderDot.GetComponent<Image>().sprite = sliderDots[0];
        }
    }

    /// <summary>
    /// Chooses one of four sprites by quarter: below 0.25 gives index 0, below 0.5 gives 1, below
    /// 0.75 gives 2, and anything else gives 3, so sliderDots needs at least four entries.
    /// </summary>
    private void UpdateDonationDot()
    {
        if (slider.value < .25f)
        {
            sliderDot.GetComponent<Image>().sprite = sliderDots[0];
        }
        else if (slider.value < .5f)
        {
            sliderDot.GetComponent<Image>().sprite = sliderDots[1];
        }
        else if (slider.value < .75f)
        {
            sliderDot.GetComponent<Image>().sprite = sliderDots[2];
        }
        else
        {
            sliderDot.GetComponent<Image>().sprite = sliderDots[3];
        }
    }

    

    private void UpdateDonationText()
    {
        Debug.Log("S: " + slider.value.ToString());
        percentDonation = slider.value;

        // Splits the total into floored dollars and the remaining fraction. For example, a value
        // of 0.3 gives 4 + 0.75 = 4.75, so the dollars are 4 and the fraction is 0.75. A value of
        // 0.4 gives exactly 5, so the fraction is 0 and the text becomes "5.00".
        donationTotal = initialDonation + (relativeDonation * percentDonation);
        donationDollar = Mathf.Floor(donationTotal);
        donationDecimal = donationTotal % 1;
        // Invariant culture makes the fraction use a "." separator; without it, a comma locale
        // would never match the split. The fixed-point format never writes a tiny fraction in
        // exponent form. A zero fraction prints without a point and falls through to ".00".
        if (donationDecimal.ToString("0.#########", CultureInfo.InvariantCulture).Contains("."))
        {
            // Keeps the first two digits after the point and pads to two with '0', so the cents
            // are cut off, not rounded. A fraction of 0.5 prints as "0.5", which gives "50" and so
            // "4.50".
            donationText = donationDollar.ToString() + "." + donationDecimal.ToString("0.#########", CultureInfo.InvariantCulture).Split('.')[1].PadRight(2, '0').Substring(0, 2);
        }
        else
        {
            donationText = donationDollar.ToString() + ".00";
        }

        Debug.Log("D: " + donationText);
        text.text = donationText;
    }

    /// <summary>
    /// Builds a donations query URL from fixed fields plus the current donationText and opens it
    /// with Application.OpenURL.
    /// </summary>
    private void OnClickDonate()
    {
        string url = string.Empty;
        string email = "my@paypalemail.com";
        string donation_description = "Donation";
        string country = "CA";
        string amount = donationText;
        string currency = "CAD";

        url = "https://www.paypal.com/cgi-bin/webscr?cmd=_donations&business="
            + email + "&lc=" + country + "&amount=" + amount + "&item_name="
            + donation_description + "&currency_code=" + currency + "&bn=PP%2dDonationsBF";

        Application.OpenURL(url);
    }
}
