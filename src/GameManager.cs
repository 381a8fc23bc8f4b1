using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using DG.Tweening;

/// <summary>
/// Runs one level: shuffles item ids over the cards, counts the two pending flips, checks a match,
/// and awards stars when six pairs are matched.
/// </summary>
public class GameManager : MonoBehaviour {

    private enum CheatLevel
    {
        ePhysics,
        eChemistry,
        eMaths

    }


    [SerializeField]
    private CardScript[] cards;

    /// <summary>
    /// Holds a permutation of 0..cards.Length-1. Ids i and i + cards.Length/2 form a pair, so
    /// cards.Length must be even.
    /// </summary>
    private int[] itemIDArray;

    [SerializeField]
    private GameDataScript gameData;



    [SerializeField]
    private CheatLevel cheatLevel;

    [SerializeField]
    private Text titleText;
    [SerializeField]
    private Text subtitleText;

    [SerializeField]
    private Text timeErrorText;

    [SerializeField]
    private int cheatLevelID;

    [SerializeField]
    private bool isCheatsOn;


    private int numCardClicked;
    private int numCardShown;

    private int numCardsMatched;

    private int numErrors;

    private float gameTime;

    private CardScript card1;

    private CardScript card2;


    private bool isGameOver;

    private Coroutine hideDescripCoroutine;

    [SerializeField]
    private AudioClip[] cardClickSFXs;
    [SerializeField]
    private AudioClip correctSFX;
    [SerializeField]
    private AudioClip wrongSFX;
    [SerializeField]
    private AudioClip LevelCompleteSFX;

    [SerializeField]
    private RectTransform descriptionRectTransform; 

    [SerializeField]
    private Text descriptionText;

    [SerializeField]
    private RectTransform levelCompleteRectTransform;

    [SerializeField]
    private RectTransform timeStar;
    [SerializeField]
    private RectTransform mistakesStar;

	// Use this for initialization
	void Start () {

        itemIDArray = new int[cards.Length];

        for(int i = 0; i < cards.Length; i++)
        {
            cards[i].SetManager(this);
            itemIDArray[i] = i;
        }

        descriptionRectTransform.localScale = Vector3.zero;
        levelCompleteRectTransform.gameObject.SetActive(false);



        // The shuffle must finish before items are assigned to cards.
        ShuffleArray(itemIDArray);

        // The inspector overrides are applied before the title, subtitle and items are read, since
        // all of them depend on the current subject and level.
        if (isCheatsOn)
        {
            if (cheatLevel == CheatLevel.ePhysics)
            {
                GameUtils.CurrentLevelType = GameUtils.PHYSICS;
            }
            else if (cheatLevel == CheatLevel.eChemistry)
            {
                GameUtils.CurrentLevelType = GameUtils.CHEMISTRY;
            }
            else if (cheatLevel == CheatLevel.eMaths)
            {
                GameUtils.CurrentLevelType = GameUtils.MATHS;
            }

            GameUtils.CurrentLevel = cheatLevelID;
        }



        SetTitleText();

        subtitleText.text = gameData.GetSubtitle();

        AssignItemsToCards();


        ShowAllCards();








        
	}


    void SetTitleText()
    {
        string title = string.Empty;

        if (GameUtils.CurrentLevelType == GameUtils.CHEMISTRY)
        {
            title = "Chemistry";
        }else if(GameUtils.CurrentLevelType == GameUtils.PHYSICS)
        {
            title = "Physics";
        }else if(GameUtils.CurrentLevelType == GameUtils.MATHS)
        {
            title = "Maths";
        }

        // CurrentLevel is zero-based, so level 0 displays as "-1".
        titleText.text = title + "-" + (GameUtils.CurrentLevel + 1);
    }



    void ShowAllCards()
    {

        for(int i = 0; i < cards.Length; i++)
        {
            // Every card is shown face up for 1.5 s and then flips back; each becomes clickable
            // only once its flip-back ends.
            cards[i].ShowAndResetAfterDelay(1.5f);
        }

    }


    public void GoBackToMenu()
    {
        GameUtils.isBackFromGame = true;

        SceneManager.LoadScene("menuscreen");
    }


    /// <summary>
    /// Called by a card when it's clicked on. Called without waiting for the more scale animations.
    /// 
    /// Since we don't have functionality to easily revert the onclick animation if more than two cards are clicked on,
    /// we'll use the onclick sound to signify the onclick event. Whether the card was actually expanded is handled
    /// later in the flow
    /// 
    /// imo it feel better as soon as the first click is pressed rather than when the card finishes expanding to the
    /// outside sprite
    /// </summary>
    /// <param name="card">Card that was clicked on</param>
    /// <returns>True if the click was accepted, false if two cards are already selected</returns>
    public bool CardClicked(CardScript card) {



        bool cardClicked = false;


        // The counter goes back to zero only after a match, or after a miss once both cards have
        // turned back.
        if (numCardClicked < 2)
        {



            // A card is considered clicked the instant a click is registered and prior to the card scaling back up 
            numCardClicked++;

                      // Store card for comparison later
            if (numCardClicked == 1) { card1 = card; }
            else { card2 = card; }

            // The exclusive upper bound of 3 means cardClickSFXs needs at least three clips.
            int clip = Random.Range(0,3);
            SoundManager.PlaySFX(cardClickSFXs[clip], false);


            cardClicked = true;

        }


        return cardClicked;

    }


    /// <summary>
    /// 
    /// While previously we would call this directly on a card click, there's a pause (the pop) if we wait after expanding to 
    /// trigger the checkmatch and resetcards animations, so i made checkmatch and ResetAfterDelay get called only when they
    /// are both expanded
    /// </summary>
    public void OnCardExpanded() {

        numCardShown++;

        if (numCardShown == 2 ) {

            CheckForMatch();
        }



    }


    /// <summary>
    /// Checks whether the 2 selected cards have items that matches. If they do, lets the 2 cards self-expand and destruct. If not, reset after a delay
    /// </summary>
    void CheckForMatch() {

        // A 12-card layout pairs ids 2 and 8 (difference 6); ids 2 and 3 are not a pair.
        if (Mathf.Abs(card1.itemID - card2.itemID) == cards.Length / 2)
        {
            card1.SelfDestructAfterScaling();
            card2.SelfDestructAfterScaling();

            // The lower id picks the description shared by the pair.
            ShowDescriptionText(card1.itemID < card2.itemID ? card1.itemID : card2.itemID);
            SoundManager.PlaySFX(correctSFX, false);


            numCardsMatched++;

            // Six pairs fills twelve cards; the level ends here however many cards there are.
            if (numCardsMatched >= 6) {
                isGameOver = true;
                ShowGameOverScreen();
            }

            // Cleared at once, because matched cards destroy themselves and never flip back.
            numCardClicked = 0;
            numCardShown = 0;


        }
        else
        {
            SoundManager.PlaySFX(wrongSFX, false);
            numErrors++;

            
            // The counters stay at two until both cards have started turning back, so new clicks
            // are refused during the delay.
            StartCoroutine(ResetCards(1.0f));

        }

    }


    void ShowDescriptionText(int itemID)
    {
        Debug.Log("Show Description Text");


        descriptionText.text = gameData.GetItemDescription(GameUtils.CurrentLevel, itemID);
        // Starts flat and grows in Y, so it pops open vertically.
        descriptionRectTransform.localScale = new Vector3(1.0f, 0.0f, 1.0f);
        descriptionRectTransform.DOScaleY(1.0f, 0.35f).SetEase(Ease.OutBack).Play();


        // A new description restarts the 3 s, so an earlier timer does not hide it early.
        if (hideDescripCoroutine != null)
            StopCoroutine(hideDescripCoroutine);
        hideDescripCoroutine = StartCoroutine(HideDescripAfterDelay(3.0f));
    }

    IEnumerator HideDescripAfterDelay(float delay) {
        yield return new WaitForSeconds(delay);

        descriptionRectTransform.localScale = Vector3.zero;
    }


    void ShowGameOverScreen() {

        StartCoroutine(ShowGameOverAfterDelay(2.0f));


    }


    IEnumerator ShowGameOverAfterDelay(float delay) {
        yield return new WaitForSeconds(delay);

        levelCompleteRectTransform.gameObject.SetActive(true);

        SoundManager.PlaySFX(LevelCompleteSFX, false);



        levelCompleteRectTransform.localScale = new Vector3(1.0f, 0.0f, 1.0f);
        levelCompleteRectTransform.DOScaleY(1.0f, 0.35f).SetEase(Ease.OutBack).Play();



        timeStar.localScale = Vector3.zero;
        mistakesStar.localScale = Vector3.zero;

        GameUtils.UnlockLevel(GameUtils.CurrentLevel + 1);

        // The time is truncated: 45.9 s counts as 45.
        if(((int)gameTime) <= gameData.GetStarTime())
        {

            GameUtils.GotTimeStar(GameUtils.CurrentLevel);
            // The two star delays of 1.5 s and 2.0 s stagger the appearances, and each sound plays
            // when its tween starts.
            timeStar.DOScale(1.0f, 0.35f).SetEase(Ease.OutBack).SetDelay(1.5f).OnStart(() => starCollectSound()).Play();

        }

        if(numErrors <= gameData.GetAllowedMistakes())
        {

            GameUtils.GotMistakeStar(GameUtils.CurrentLevel);
            mistakesStar.DOScale(1.0f, 0.35f).SetEase(Ease.OutBack).SetDelay(2.0f).OnStart(() => starCollectSound()).Play();


        }



    }

    void starCollectSound() {
        SoundManager.PlaySFXRandomized(correctSFX);


    }

    IEnumerator ResetCards(float delay) {

        yield return new WaitForSeconds(delay);

        card1.ResetCard();
        card2.ResetCard();


        numCardClicked = 0;
        numCardShown = 0;

    }




    void AssignItemsToCards() {

        for(int i = 0; i < cards.Length; i++)
        {

            cards[i].SetItemSprite(gameData.GetItemSprite(GameUtils.CurrentLevel, itemIDArray[i]), itemIDArray[i]);
        }



    }


	
	// Update is called once per frame
	void Update () {


        if (!isGameOver)
        {
            gameTime += Time.deltaTime;

            updateTimeAndErrors();
        }
		
	}

    void updateTimeAndErrors() {

        
        int secondsShown = (int)gameTime;


        timeErrorText.text = secondsShown + "/" + numErrors;

    }


    /// <summary>
    /// Each position swaps with a strictly later one, so no element stays where it began; only the
    /// output order is used.
    /// </summary>
    void ShuffleArray(int[] array) {
        for(int i = 0; i < array.Length - 1; i++)
        {
            int ri = Random.Range(i + 1, array.Length);
            int t = array[i];
            array[i] = array[ri];
            array[ri] = t;
        }
    }


}
