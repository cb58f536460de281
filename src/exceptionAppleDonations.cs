/*
 * Keeps the three assigned donation objects hidden: Start and every Update turn off whichever of
 * them is active, and skip any that are left unassigned.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class exceptionAppleDonations : MonoBehaviour
{
	public GameObject donationHotspot;
	public GameObject donationText;
	public GameObject donationButton;

//--------

	void Start()
	{
		if(this.donationHotspot != null && this.donationHotspot.activeSelf)
		{

			this.donationHotspot.gameObject.SetActive(false);
		}
		if(this.donationText != null && this.donationText.activeSelf)
		{

			this.donationText.gameObject.SetActive(false);
		}
		if(this.donationButton != null && this.donationButton.activeSelf)
		{
			
			this.donationButton.gameObject.SetActive(false);
		}
	}

//--------

	void Update()
	{
		// Repeating the check every frame means that if other code activates one of these objects,
		// this component turns it off again at its next Update.
		if(this.donationHotspot != null && this.donationHotspot.activeSelf)
		{

			this.donationHotspot.gameObject.SetActive(false);
		}
		if(this.donationText != null && this.donationText.activeSelf)
		{

			this.donationText.gameObject.SetActive(false);
		}
		if(this.donationButton != null && this.donationButton.activeSelf)
		{
			
			this.donationButton.gameObject.SetActive(false);
		}
	}
}
