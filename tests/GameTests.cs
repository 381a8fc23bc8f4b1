/*
 * Drives the card-matching level through Player and names cards by their scene objects, card1 to
 * card12. Cards are paired by each card's itemID, so ids 0 to 5 pair with ids 6 to 11. The helpers
 * click and wait in game seconds and return what the host printed. Tests then assert on that
 * output, on sprite names, on the hud text and on transform scales, each from a fresh scene and
 * saved state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
    static readonly string[] cards = Enumerable.Range(1, 12).Select(i => "card" + i).ToArray();

    static int Id(string card) => Player.Find<CardScript>(card).itemID;

    static string Card(int id) => cards.Where(Shown).First(c => Id(c) == id);

    /// <summary>
    /// Id n below 6 pairs with n + 6 and the rest with n - 6, so id 2 and id 8 are twins.
    /// </summary>
    static string Twin(string card) => Card(Id(card) < 6 ? Id(card) + 6 : Id(card) - 6);

    static string Text(string name) => Player.Find<Text>(name).text;

    static string Sprite(string name) => Player.Find<SpriteRenderer>(name)?.sprite.name;

    static bool Shown(string name) => GameObject.Find(name) != null;

    /// <summary>
    /// Starts a level and waits until its cards are face down and clickable.
    /// </summary>
    static void StartLevel()
    {
        Player.Start("gamescreen");
        Player.Run("wait 2.5");
    }

    /// <summary>
    /// Two cards that are not a pair, turned back again.
    /// </summary>
    static void Mistake()
    {
        // The second card is neither the first nor its twin, so the two never match; 2.4 s
        // outlasts the turn-back, which the mismatch test sees happen between 1.6 s and 2.4 s.
        string card = cards.First(Shown);
        Player.Run("click " + card, "click " + cards.First(c => Shown(c) && c != card && c != Twin(card)), "wait 2.4");
    }

    static string Match(string card)
    {
        return Player.Run("click " + card, "click " + Twin(card), "wait 0.7");
    }

    [Fact]
    public void LevelStartsWithTitleSubtitleAndShuffledItemsShownThenTurnedBack()
    {
        Player.Start("gamescreen");
        Assert.Equal("Physics-1", Text("title"));
        Assert.Equal("Forces", Text("subtitle"));
        Assert.Equal(Enumerable.Range(0, 12), cards.Select(Id).OrderBy(id => id));
        Assert.All(cards, c => Assert.Equal("cardFace", Sprite(c)));
        string force = Card(0), newton = Card(6);
        Assert.Equal("force", Sprite(force + "Item"));
        Assert.Equal("newton", Sprite(newton + "Item"));

        // At 1.4 s the items are still showing and a click prints nothing; by 2.4 s every card is
        // a back and the hud reads 2 whole seconds and 0 errors.
        Assert.Equal(string.Empty, Player.Run("wait 1.4", "click card1"));
        Player.Run("wait 1");
        Assert.All(cards, c => Assert.Equal("physicsBack", Sprite(c)));
        Assert.All(cards, c => Assert.False(Shown(c + "Item")));
        Assert.Equal("2/0", Text("hud"));
    }

    [Fact]
    public void ClickFlipsOneCardAndThirdClickFaceUpCardAndClickBesideAreRefused()
    {
        StartLevel();
        Assert.Equal(string.Empty, Player.Run("click hud"));
        string first = cards[0], second = cards.First(c => c != first && c != Twin(first));
        Assert.Matches("^Card Clicked\nsound click[123]\n$", Player.Run("click " + first));
        Assert.Equal(string.Empty, Player.Run("click " + first));
        Player.Run("click " + second);
        // With two cards up, a third click still logs Card Clicked but plays no sound and leaves
        // that card a back.
        Assert.Equal("Card Clicked\n", Player.Run("click " + Twin(first)));
        Player.Run("wait 0.7");
        Assert.Equal("cardFace", Sprite(first));
        Assert.True(Shown(first + "Item"));
        Assert.Equal("physicsBack", Sprite(Twin(first)));
    }

    [Fact]
    public void PairPulsesShrinksAndGoesWithItsDescriptionForThreeSeconds()
    {
        StartLevel();
        string card = Card(2), twin = Twin(card);
        Assert.EndsWith("Show Description Text\nsound correct\n", Match(card));
        Assert.Equal("Mass is measured in kilograms.", Text("description"));
        Player.Run("wait 0.4");
        // At 1.1 s after the clicks the panel is at full scale while the card has begun shrinking;
        // both cards are gone by 2.4 s and the panel is scaled to zero by 3.7 s.
        Assert.Equal(new Vector3(1, 1, 1).ToString(), Player.Find<Transform>("descriptionPanel").localScale.ToString());
        Assert.True(Player.Find<Transform>(card).localScale.y < 1);
        Player.Run("wait 1.3");
        Assert.False(Shown(card) || Shown(twin));
        Player.Run("wait 1.3");
        Assert.Equal(Vector3.zero.ToString(), Player.Find<Transform>("descriptionPanel").localScale.ToString());
    }

    [Fact]
    public void MismatchCountsAnErrorAndTurnsBothBackAfterASecond()
    {
        StartLevel();
        string first = cards[0], second = cards.First(c => c != first && c != Twin(first));
        Assert.EndsWith("sound wrong\n", Player.Run("click " + first, "click " + second, "wait 0.7"));
        Assert.EndsWith("/1", Text("hud"));
        // At 1.6 s after the clicks both cards are still face up; by 2.4 s they are backs and
        // clickable again.
        Player.Run("wait 0.9");
        Assert.Equal("cardFace", Sprite(first));
        Player.Run("wait 0.8");
        Assert.Equal("physicsBack", Sprite(first));
        Assert.Equal("physicsBack", Sprite(second));
        Assert.Matches("^Card Clicked\nsound click", Player.Run("click " + first));
    }

    /// <summary>
    /// The stars' edges: the time star up to 30 whole seconds (the level's star time), the mistake
    /// star up to 3 errors (its allowed mistakes).
    /// </summary>
    [Theory]
    [InlineData(3, 16.75, "30/3", true)]
    [InlineData(4, 14.5, "31/4", false)]
    public void LevelCompletesAfterSixPairsWithStarsAtTheirEdgesAndUnlocksTheNext(int mistakes, double wait, string hud, bool stars)
    {
        // By the test's waits the last pair is clicked at 2.5 + 3 × 2.4 + 5 × 0.7 + 16.75 = 29.95
        // s in the first row and 2.5 + 4 × 2.4 + 3.5 + 14.5 = 30.1 s in the second.
        StartLevel();
        for (int i = 0; i < mistakes; i++)
        {
            Mistake();
        }
        // ToList fixes the five cards with ids 0 to 4 first; a lazy filter would call Id on cards
        // already removed, where Player.Find returns null.
        foreach (string card in cards.Where(c => Id(c) < 5).ToList())
        {
            Match(card);
        }
        Player.Run("wait " + wait);
        // Neither the completion sound nor the panel appears within 2.6 s of the last pair, but
        // both appear within 5.1 s.
        Assert.DoesNotContain("levelComplete", Match(Card(5)) + Player.Run("wait 1.9"));
        Assert.Equal(hud, Text("hud"));
        Assert.False(Shown("levelCompletePanel"));

        Assert.Contains("sound levelComplete", Player.Run("wait 2.5"));
        Assert.True(Shown("levelCompletePanel"));
        Assert.Equal(hud, Text("hud"));
        Assert.Equal(stars ? 1 : 0, Player.Find<Transform>("timeStar").localScale.x);
        Assert.Equal(stars ? 1 : 0, Player.Find<Transform>("mistakesStar").localScale.x);
        // Rereading the file shows that the unlock and stars were saved, not only held in memory.
        Player.Restart();
        Assert.True(GameUtils.IsLevelUnlocked(1));
        Assert.Equal(stars, GameUtils.IsTimeStarUnlocked(0));
        Assert.Equal(stars, GameUtils.IsMistakeStarUnlocked(0));
    }

    [Fact]
    public void InspectorOverrideSetsSubjectAndLevelBeforeTheyAreRead()
    {
        Player.Start("menuscreen");
        // The overrides are set on the menu before the game scene loads, and cheatLevelID 1 shows
        // as Maths-2.
        Player.Run("set isCheatsOn true", "set cheatLevel eMaths", "set cheatLevelID 1", "scene gamescreen");
        Assert.Equal("Maths-2", Text("title"));
        Assert.Equal("Powers", Text("subtitle"));
        Assert.Equal("2 squared", Sprite(Card(0) + "Item"));
        Player.Run("wait 2.5");
        Assert.Equal("mathsBack", Sprite("card1"));
    }
}
