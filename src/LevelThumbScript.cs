/*
 * Shows one level thumbnail's number, two star sprites and locked state. MenuScript calls these
 * setters on each thumbnail when it fills the level select page.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelThumbScript : MonoBehaviour
{
    [SerializeField] Text levelIDTxt;
    [SerializeField] Sprite starDisabledSpr;
    [SerializeField] Sprite starEnabledSpr;
    [SerializeField] Image star1;
    [SerializeField] Image star2;
    [SerializeField] Image LockIcon;

    // Use this for initialization
    void Start ()
    {
    
	}
    
    public void SetLevelID(int id)
    {
        // Concatenating with an empty string turns the int into text, so 3 becomes "3".
        levelIDTxt.text = string.Empty + id;
    }

    /// <summary>
    /// star1 follows the time star and star2 the mistake star; each gets either the enabled or the
    /// disabled sprite.
    /// </summary>
    public void SetStars(bool isTimeStarUnlocked, bool isMistakeStarUnlocked)
    {
        if (isTimeStarUnlocked)
            star1.sprite = starEnabledSpr;
        else
            star1.sprite = starDisabledSpr;

        if (isMistakeStarUnlocked)
            star2.sprite = starEnabledSpr;
        else
            star2.sprite = starDisabledSpr;
    }

    public void SetLock(bool isLocked)
    {
        // A locked thumbnail shows only the lock icon and hides its number and stars; unlocking
        // reverses all four objects.
        if (isLocked)
        {
            LockIcon.gameObject.SetActive(true);
            levelIDTxt.gameObject.SetActive(false);
            star1.gameObject.SetActive(false);
            star2.gameObject.SetActive(false);
        }
        else
        {
            LockIcon.gameObject.SetActive(false);
            levelIDTxt.gameObject.SetActive(true);
            star1.gameObject.SetActive(true);
            star2.gameObject.SetActive(true);
        }
    }
    // Update is called once per frame
    void Update ()
    {
    
	}
}
