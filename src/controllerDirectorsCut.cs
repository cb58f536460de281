/*
 * Builds a rotating carousel of preview images on a canvas, lets the player drag it, and launches
 * the scene named by the front preview's sprite once unlocked. Start creates a UI object per
 * sprite, places it on an ellipse around centerZ and adds a lock image. Update turns horizontal
 * mouse drags into changes of baseAngle, and on release a centering phase eases the front preview
 * toward x = 0. Every move recomputes positions, rescales by depth and re-sorts the shared
 * previews list by z, which both centerPreview and layerPreviews rely on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

/// <summary>
/// Holds one carousel slot: its fixed angle offset on the ellipse, its radius, its current anchored
/// position and the UI object it drives.
/// </summary>
[System.Serializable]
public class preview{

    //Constructor
    public preview()
    {
        position = new Vector3(0f, 0f, 0f);
        angle = 0f;
        radius = 0f;
    }
    public Vector3 position { get; set; }
    public float angle { get; set; }
    public float radius { get; set; }
    public GameObject textureObject { get; set; }
}

public class controllerDirectorsCut : MonoBehaviour {

    public static bool unlockedDC = false;
    public List<Sprite> directorsCutPreviews = new List<Sprite>();
    public GameObject Canvas;
    private List<preview> previews = new List<preview>();
    /// <summary>
    /// Depth of the ellipse centre. Previews with a larger z than this sit toward the front and
    /// scale above 1.
    /// </summary>
    private float centerZ = 500f;
    private float rotationSpeed = 0.01f;
    public Sprite lockDCSprite;
    private GameObject lockDCGO;
    public GameObject purchaseDCGO;
    /// <summary>
    /// One tenth of the canvas size, used as the base unit for preview size and as a dead zone in
    /// both rotation speed formulas.
    /// </summary>
    private Vector2 scaledVector;

    // UI Components
    private GameObject tempGO;
    private RectTransform tempRect;
    private Image tempImage;
    private AspectRatioFitter tempARF;
    private Button tempButton;

    private GameObject selectGO;
    private Button selectButton;
    private RectTransform selectRect;

    private float totalMouseDistance = 0f;
    private float mousePositionStartX;
    private float mousePositionEndX;
    private float dragAmount;
    private bool canSwipe = false;
    private float baseAngle = 0.0f;
    private bool centering = false;
    /// <summary>
    /// Counts consecutive frames in which the centered preview stayed within 5 units of x = 0.
    /// Centering ends at 5.
    /// </summary>
    private int centeringCounter = 0;
    private float rotationDecay;
    private preview centeredPreview;

    private Utilities utils;

    // Use this for initialization
    void Start()
    {
        utils = new Utilities();
        utils.initializeFade(Canvas);

        Debug.Log(lockDCSprite.name);
        // For example, a canvas of 1000 by 600 gives 100 by 60, so each preview is sized 250 by
        // 150 before its aspect fitter applies.
        scaledVector = Canvas.GetComponent<RectTransform>().sizeDelta;
        scaledVector.x *= 0.1f;
        scaledVector.y *= 0.1f;
        //Instantiate Preview Images
        for (int i = 0; i < directorsCutPreviews.Count; i++)
        {
            tempGO = new GameObject(i.ToString());
            tempGO.transform.SetParent(Canvas.gameObject.transform);
            tempGO.transform.SetSiblingIndex(1);
            tempRect = tempGO.AddComponent<RectTransform>();
            tempRect.sizeDelta = scaledVector * 2.5f;
            tempImage = tempGO.AddComponent<Image>();
            tempImage.preserveAspect = true;
            tempImage.sprite = directorsCutPreviews[i];
            tempARF = tempGO.AddComponent<AspectRatioFitter>();
            tempARF.aspectMode = AspectRatioFitter.AspectMode.FitInParent;
            tempButton = tempGO.AddComponent<Button>();
            // The lambda captures nothing per item, so every button starts the same coroutine.
            // selectPreview decides what to do by checking which object the event system has
            // selected.
            tempButton.onClick.AddListener(() => StartCoroutine(selectPreview()));

            preview newPreview = new preview();
            // Slots are evenly spaced around the circle: with 4 previews the angles are 0, π/2, π
            // and 3π/2 and the radius is 120.
            newPreview.angle = (((float)i / (float)directorsCutPreviews.Count) * Mathf.PI * 2f);
            newPreview.radius = 30f * directorsCutPreviews.Count;
            Vector3 newVector = new Vector3();
            newVector.y = 0;
            // x uses three times the radius, so the ring is a wide ellipse. With radius 120 and
            // angle 0, the slot starts at x = 360, z = 500.
            newVector.x = Mathf.Cos(newPreview.angle + baseAngle) * newPreview.radius * 3f;
            newVector.z = centerZ + Mathf.Sin(newPreview.angle + baseAngle) * newPreview.radius;
            newPreview.position = newVector;
            newPreview.textureObject = tempGO;
            StartCoroutine(sizePreview(newPreview));

            previews.Add(newPreview);
            tempRect.anchoredPosition3D = newPreview.position;

        }
        // layerPreviews runs synchronously up to its first yield, so the list is already sorted by
        // z when centerPreview picks its last entry. lockDCGO is still null at this point, which
        // layerPreviews checks for.
        StartCoroutine(layerPreviews());
        centerPreview();

        //Instantiate Lock Image
        lockDCGO = new GameObject(lockDCSprite.name);
        lockDCGO.transform.SetParent(Canvas.gameObject.transform);
        lockDCGO.transform.SetSiblingIndex(-1);
        tempRect = lockDCGO.AddComponent<RectTransform>();
        tempRect.sizeDelta = scaledVector*2.5f;
        tempRect.anchoredPosition3D = new Vector3(Canvas.GetComponent<RectTransform>().rect.center.x, Canvas.GetComponent<RectTransform>().rect.center.y, 0f);
        tempImage = lockDCGO.AddComponent<Image>();
        tempImage.preserveAspect = true;
        tempImage.sprite = lockDCSprite;
        tempARF = lockDCGO.AddComponent<AspectRatioFitter>();
        tempARF.aspectMode = AspectRatioFitter.AspectMode.FitInParent;

        if(unlockedDC){
          lockDCGO.SetActive(false);
          purchaseDCGO.SetActive(false);
        }else{
          lockDCGO.SetActive(true);
          purchaseDCGO.SetActive(true);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Z))
        {
            StartCoroutine(selectPreview());
        }
        else if (Input.GetKeyDown(KeyCode.X))
        {
            purchaseDirectorsCut();
        }

        // Once unlocked, the lock image is hidden on one frame and the purchase object on a later
        // frame, because the two checks are chained.
        if(unlockedDC){
          if(lockDCGO.activeSelf){
            lockDCGO.SetActive(false);
          }else if(purchaseDCGO.activeSelf){
            purchaseDCGO.SetActive(false);
          }
        }

        //If user input begins setup mouse start position and set some flags
        if (Input.GetMouseButtonDown(0))
        {
            totalMouseDistance = 0f;
            canSwipe = true;
            centering = false;
            centeringCounter = 0;
            //Reset the start position
            mousePositionStartX = Input.mousePosition.x;
        }
        //If users mouse is still down get the end mouse position and calculate the distance
        if (Input.GetMouseButton(0) && canSwipe)
        {
            //Calculate how much the mouse was dragged before and after
            mousePositionEndX = Input.mousePosition.x;
            // The start position is reset every frame, so dragAmount is the movement since the
            // previous frame, not since the press.
            dragAmount = mousePositionEndX - mousePositionStartX;

            //Update the mouse start position
            mousePositionStartX = mousePositionEndX;

            //Update the total mouse distance
            totalMouseDistance += Mathf.Abs(dragAmount);
        }

        //Get the drag amount and normalize it, then use the normalized amount to determine
        //how much to rotate the carousel
        if (canSwipe && Mathf.Abs(dragAmount) > 10f)
        {
            // Speed grows with drag speed beyond a dead zone of scaledVector.x*0.05 and shrinks as
            // previews are added. For example, a 25 px frame delta with scaledVector.x = 100 and 4
            // previews gives (25 - 5) * 0.01 / 4 = 0.05 radians.
            rotationSpeed = ((Mathf.Abs(dragAmount) - scaledVector.x*0.05f) * 0.01f) / previews.Count;

            if (dragAmount > 10f)
            {
                baseAngle -= rotationSpeed;
                updatePreviews();
            }
            else if (dragAmount < 10f)
            {
                baseAngle += rotationSpeed;
                updatePreviews();
            }
            else
            {
                centerPreview();
            }
        }

        //When the user lifts their finger center the the closest image to the middle
        if (Input.GetMouseButtonUp(0))
        {
            centerPreview();
        }

        //Keep slowing down the carousel and updating the images while the carousel is centering
        if (centering && centeringCounter < 5)
        {
            // Centering speed starts from rotationDecay = 1000 and shrinks as that value is
            // multiplied by 0.9 each frame. With scaledVector.x = 100 and 4 previews, the first
            // step is (1000 - 5) * 0.0001 / 4 ≈ 0.025 radians.
            rotationSpeed = (((rotationDecay - scaledVector.x*0.1f/2f) * 0.0001f) / previews.Count);

            // Nudges baseAngle until the front preview's x lies within ±5. Any frame outside that
            // window resets the counter.
            if (centeredPreview.position.x < -5)
            {
                baseAngle -= rotationSpeed;
                centeringCounter = 0;
            }
            else if (centeredPreview.position.x > 5)
            {
                baseAngle += rotationSpeed;
                centeringCounter = 0;
            }
            else
            {
                centeringCounter++;
            }

            updatePreviews();
            rotationDecay = rotationDecay * 0.9f;
        }
        else if (centeringCounter >= 5)
        {
            centering = false;
            centeringCounter = 0;
        }
    }

    //Update all of the previews after they are moved around
    private void updatePreviews()
    {
        //Calculate new X and y for each texture in the carosel
        for (int i = 0; i < previews.Count; i++)
        {
            //Calculate the new position
            Vector3 destinationPosition = previews[i].position;
            destinationPosition.x = Mathf.Cos(previews[i].angle + baseAngle) * previews[i].radius*3f;
            destinationPosition.z = centerZ + Mathf.Sin(previews[i].angle + baseAngle) * previews[i].radius;

            //Animate the panels
            StartCoroutine(slidePreview(previews[i].textureObject, previews[i].position, destinationPosition));
            StartCoroutine(sizePreview(previews[i]));
            previews[i].position = destinationPosition;
        }
        StartCoroutine(layerPreviews());
    }

    /// <summary>
    /// Places the object at the destination immediately, before the coroutine's single yield.
    /// </summary>
    public IEnumerator slidePreview(GameObject preview, Vector3 initialPosition, Vector3 destinationPosition){
        tempRect = preview.GetComponent<RectTransform>();
        Vector3 newPosition = new Vector3(destinationPosition.x, destinationPosition.y, destinationPosition.z);
        tempRect.anchoredPosition3D = newPosition;
        yield return null;
    }

    public IEnumerator sizePreview(preview previewInstance){

        // Because z = centerZ + sin(θ)·radius, this reduces to 1 + 0.5·sin(θ), so scale runs from
        // 0.5 at the back to 1.5 at the front. For example, z = 620 with radius 120 gives 1.5.
        float newVectorDifference = 1f - ((centerZ - previewInstance.position.z)/previewInstance.radius)*0.5f;
        Vector3 newVectorSize = new Vector3(Mathf.Abs(newVectorDifference),Mathf.Abs(newVectorDifference),1);
        previewInstance.textureObject.transform.localScale = newVectorSize;
        yield return null;
    }

    public IEnumerator layerPreviews(){
        // Sorts the shared list in place by ascending z, so after the first call the index order
        // no longer matches creation order.
        previews.Sort(delegate(preview a, preview b) { return a.position.z.CompareTo( b.position.z ); });
        for (int i = 0; i < previews.Count; i++)
        {
            previews[i].textureObject.transform.SetSiblingIndex(-1);
        }
        //Set Lock Screen of the back of all textures
        if(lockDCGO != null && lockDCGO.activeSelf){
                lockDCGO.transform.SetSiblingIndex(-1);
        }

        if(utils.fadeStatus){
          utils.fadeToFront();
        }
        yield return null;
    }

    //Helper method to get the sprite in the middle and center it
    public void centerPreview(){
        canSwipe = false;
        centering = true;
        centeringCounter = 0;

        //Find the minimum distance sprite
        previews.Sort(delegate(preview a, preview b) { return a.position.z.CompareTo(b.position.z); });
        rotationDecay = 1000f;
        // After the ascending sort, the last entry has the greatest z and the largest scale, and
        // it becomes the target that centering pulls to x = 0.
        centeredPreview = previews[previews.Count - 1];
    }

    //Load that specific directors cut
    public IEnumerator selectPreview(){
        // Acts only on a tap (at most 10 units of total travel) on the centered preview while
        // unlocked. It waits out the 1.5 s fade, then loads the scene whose name matches the
        // preview sprite's name.
        if(totalMouseDistance <= 10f && EventSystem.current.currentSelectedGameObject == centeredPreview.textureObject && unlockedDC){
          StartCoroutine(utils.fadeOut(1.5f));
          utils.fadeToFront();
          StartCoroutine(layerPreviews());
          Debug.Log(centeredPreview.textureObject.GetComponent<Image>().sprite.name);
          yield return new WaitForSeconds(1.5f);
          SceneManager.LoadScene(centeredPreview.textureObject.GetComponent<Image>().sprite.name);
        }
    }

    public static void purchaseDirectorsCut(){
        unlockedDC = true;
    }


}
