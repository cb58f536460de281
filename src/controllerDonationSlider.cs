/*
 * Drives a world-space donation slider built from sprites. A click whose ray hits the collider
 * named DonationSliderButton starts a drag, and while the mouse is held the button follows the
 * pointer's x, clamped to the filled track. On each drag frame the button's x becomes a fraction
 * of the track width, which picks one of four button sprites and sets the displayed amount.
 * Selection uses a physics raycast, so the button needs a 3D collider. canDrag and offset carry
 * the drag from the press frame to later frames until release.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class controllerDonationSlider : MonoBehaviour
{
    public GameObject sliderButton;
    public GameObject sliderEmpty;
    public GameObject sliderFilled;
    public Text sliderDonateText;
    public List<Sprite> sliderButtons = new List<Sprite>();
    public string donationText = "4.00";
    public float initialDonation = 4;
    public float relativeDonation = 2.5f;
    private float sliderXBound;
    private float percentDonation;
    private float donationTotal;
    private float donationDollar;
    private float donationDecimal;

    /// <summary>
    /// canDrag is set when a press hits the button and cleared on any release. offset keeps the
    /// grab point so the button does not jump to the pointer.
    /// </summary>
    bool canDrag;
    Vector3 offset;
    float sliderPercent;

    // Start is called before the first frame update
    void Start()
    {
        sliderXBound = sliderFilled.GetComponent<SpriteRenderer>().bounds.size.x;
        sliderDonateText.text = "$" + initialDonation.ToString() + ".00";
    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            // Checks every hit within 100 units, so the button is found even when other colliders
            // are in front of it.
            RaycastHit[] rch = Physics.RaycastAll(Camera.main.ScreenPointToRay(Input.mousePosition),100);
            foreach (RaycastHit rh in rch)
            {
                if (rh.transform.name == "DonationSliderButton")
                {
                    canDrag = true;
                    // The same screen y and z are used here and while dragging, so their world
                    // parts cancel and only the pointer's x moves the button.
                    offset = sliderButton.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,0,0));
                }
                    
                    
            }
        }

        if (Input.GetMouseButton(0) && canDrag)
        {

            var CalculatedPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, 0, 0)) + offset;

            // Clamps x to the track's bounds, inset on each side by a quarter of the button's
            // half-width. For example, a track from -2 to 2 with button extents.x of 0.4 allows x
            // from -1.9 to 1.9.
            if (CalculatedPosition.x < sliderFilled.GetComponent<SpriteRenderer>().bounds.min.x + ((sliderButton.GetComponent<SpriteRenderer>().bounds.extents.x * 1) / 4))
            {
                Debug.Log("too low");
                CalculatedPosition = new Vector3(sliderFilled.GetComponent<SpriteRenderer>().bounds.min.x + ((sliderButton.GetComponent<SpriteRenderer>().bounds.extents.x * 1) / 4), CalculatedPosition.y, CalculatedPosition.z);
            }
            else if (CalculatedPosition.x > sliderFilled.GetComponent<SpriteRenderer>().bounds.max.x - ((sliderButton.GetComponent<SpriteRenderer>().bounds.extents.x * 1) / 4))
            {
                Debug.Log("too high");
                CalculatedPosition = new Vector3(sliderFilled.GetComponent<SpriteRenderer>().bounds.max.x - ((sliderButton.GetComponent<SpriteRenderer>().bounds.extents.x * 1) / 4), CalculatedPosition.y, CalculatedPosition.z);
            }

            sliderButton.transform.position = CalculatedPosition;
            
            // Measures the fraction from the track's left edge. Because of the inset it never
            // reaches 0 or 1: x = -1.9 on a 4-wide track starting at -2 gives 0.025.
            sliderPercent = (CalculatedPosition.x - sliderFilled.GetComponent<SpriteRenderer>().bounds.min.x) / sliderFilled.GetComponent<SpriteRenderer>().bounds.size.x; 

            // The sprite and the text are refreshed only on frames where the button is being
            // dragged.
            UpdateDonationButton();
            UpdateDonationText();

        }

        if (Input.GetMouseButtonUp(0))
        {
            canDrag = false;
        }

    }

    /// <summary>
    /// Uses the same quarter thresholds as the UI slider, so sliderButtons needs at least four
    /// sprites.
    /// </summary>
    private void UpdateDonationButton()
    {
        if (sliderPercent < .25f)
        {
            sliderButton.GetComponent<SpriteRenderer>().sprite = sliderButtons[0];
        }
        else if (sliderPercent < .5f)
        {
            sliderButton.GetComponent<SpriteRenderer>().sprite = sliderButtons[1];
        }
        else if (sliderPercent < .75f)
        {
            sliderButton.GetComponent<SpriteRenderer>().sprite = sliderButtons[2];
        }
        else
        {
            sliderButton.GetComponent<SpriteRenderer>().sprite = sliderButtons[3];
        }
    }

    private void UpdateDonationText()
    {
        Debug.Log("S: " + sliderPercent.ToString());
        percentDonation = sliderPercent;

        // With the defaults, a fraction of 0.5 gives 4 + 1.25 = 5.25. Only the floored dollars
        // reach the label, so it shows "$5.00".
        donationTotal = initialDonation + (relativeDonation * percentDonation);
        donationDollar = Mathf.Floor(donationTotal);
        donationDecimal = donationTotal % 1;
        donationText = "$" + donationDollar.ToString() + ".00";  

        Debug.Log("D: " + donationText);
        sliderDonateText.text = donationText;
    }
}
