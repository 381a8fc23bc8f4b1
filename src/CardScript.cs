/*
 * Flips a memory card by squashing its X scale to zero, swapping sprites and growing back, and
 * reports clicks and finished flips to GameManager. A click counts only if the manager's
 * CardClicked accepts it. After a face-up flip ends, OnScaleUpComplete calls OnCardExpanded so the
 * manager can compare the two open cards. The isResetting flag sets the flip direction: ResetCard
 * sets it, so the next flip shows the back and turns clicks back on, then clears it. SetManager
 * must run before any click, because Update uses manager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CardScript : MonoBehaviour {

    SpriteRenderer spriteRdr;

    [SerializeField]
    private Sprite[] CardOutsideImages;

    [SerializeField]
    private Sprite CardInsideImage;

    [SerializeField]
    private GameObject itemSprite;

    GameManager manager;

    public int itemID;

    bool isResetting = false;

    public bool isClickEnabled = true;

	// Use this for initialization
	void Awake () {

        spriteRdr = GetComponent<SpriteRenderer>();

        SetOutsideSprite();

        itemSprite.SetActive(false);
    }

    public void SetManager(GameManager manager) {
        this.manager = manager;
    }


    void SetOutsideSprite() {

        // The back sprite depends on the subject, so CardOutsideImages needs one entry for each
        // level type index, 0 to 2.
        spriteRdr.sprite = CardOutsideImages[GameUtils.CurrentLevelType];

    }


    void SetInsideSprite() {

        spriteRdr.sprite = CardInsideImage;

    }


    public void SetItemSprite(Sprite spr, int itemID) {
        this.itemID = itemID;
        itemSprite.GetComponent<SpriteRenderer>().sprite = spr;
    }

	
	// Update is called once per frame
	void Update () {

        if(Input.GetMouseButtonDown(0) &&isClickEnabled)
        {

            Vector3 mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);

            // Bounds are 3D, so the click point takes the card's own depth; without this, Contains
            // would fail on z.
            mousePosition.z = transform.position.z;


            if (spriteRdr.bounds.Contains(mousePosition)) {
                Debug.Log("Card Clicked");
                bool itemTapped = manager.CardClicked(this);
                if (itemTapped)
                {

                    isClickEnabled = false;

                    ScaleDown();
                }

            }
            

            
        }
		
	}


    void ScaleDown() {
        transform.DOScaleX(0.0f, 0.25f).SetEase(Ease.InCirc).OnComplete(OnScaleDownComplete).Play();
    }

    void OnScaleDownComplete() {
        if (isResetting)
        {
            SetOutsideSprite();
            itemSprite.SetActive(false);
        }
        else {
            SetInsideSprite();
            itemSprite.SetActive(true);

        }


        // Sprites swap while the card has zero width, then it grows back after a 0.15 s pause,
        // which hides the swap.
        transform.DOScaleX(1.0f, 0.25f).SetEase(Ease.OutBack).SetDelay(0.15f).OnComplete(OnScaleUpComplete).Play();
    }


    /// <summary>
    /// Shows the face at once with no flip; after the delay, ResetCard flips it back and turns
    /// clicking back on.
    /// </summary>
    public void ShowAndResetAfterDelay(float delay) {
        isClickEnabled = false;
        SetInsideSprite();
        itemSprite.SetActive(true);

        StartCoroutine(resetCardBack(delay));


    }

    IEnumerator resetCardBack(float delay) {
        yield return new WaitForSeconds(delay);
        ResetCard();
    }

    public void ResetCard() {
        isResetting = true;
        ScaleDown();

    }

    void OnScaleUpComplete() {

        if (isResetting)
        {

            isResetting = false;
            isClickEnabled = true;

        }
        else {

            manager.OnCardExpanded();
            
        }

    }


    public void SelfDestructAfterScaling() {

        // Four yoyo loops of 0.35 s make two pulses, 1.4 s in total, before the card shrinks away.
        transform.DOScale(0.85f, 0.35f).SetEase(Ease.InOutSine).SetLoops(4, LoopType.Yoyo).OnComplete(OnCorrectShowingComplete).Play();

    }


    void OnCorrectShowingComplete() {
        transform.DOScale(0.0f, 0.25f).SetEase(Ease.InBack).OnComplete(OnDestroyScaleDownComplete).Play();
    }
    void OnDestroyScaleDownComplete() {
        Destroy(gameObject);
    }


      
}
