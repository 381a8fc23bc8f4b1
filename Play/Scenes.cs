// The scenes that Unity's scene files would hold, set up in code: just the objects and the fields
// that the scripts read. Sprites are blank placeholders named for what they show.
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    /// <summary>
    /// Instance fields whether public or private, so private serialized fields can be filled as the
    /// inspector would.
    /// </summary>
    const BindingFlags AnyField = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

    /// <summary>
    /// Per subject (Physics, Chemistry, Maths) and level, a subtitle and six pairs "item|match|what
    /// the pair teaches"; item i pairs with item i + 6.
    /// </summary>
    static readonly string[][][] levels =
    {
        new[]
        {
            new[] { "Forces", "force|newton|Force is measured in newtons.", "speed|metres per second|Speed is distance over time.", "mass|kilogram|Mass is measured in kilograms.", "gravity|falling apple|Gravity pulls masses together.", "friction|rough surface|Friction slows moving surfaces.", "energy|joule|Energy is measured in joules." },
            new[] { "Electricity", "current|ampere|Current is measured in amperes.", "voltage|volt|Voltage is measured in volts.", "resistance|ohm|Resistance is measured in ohms.", "power|watt|Power is measured in watts.", "charge|coulomb|Charge is measured in coulombs.", "frequency|hertz|Frequency is measured in hertz." },
        },
        new[]
        {
            new[] { "Elements", "H|hydrogen|H is hydrogen, the lightest element.", "O|oxygen|O is oxygen, which we breathe.", "Na|sodium|Na is sodium, a soft metal.", "Fe|iron|Fe is iron, from Latin ferrum.", "C|carbon|C is carbon, in all living things.", "Au|gold|Au is gold, from Latin aurum." },
            new[] { "Compounds", "H2O|water|Water is two hydrogens and an oxygen.", "NaCl|table salt|Salt is sodium chloride.", "CO2|carbon dioxide|We breathe out carbon dioxide.", "NH3|ammonia|Ammonia is nitrogen and hydrogen.", "CH4|methane|Methane is the simplest hydrocarbon.", "O3|ozone|Ozone is three oxygen atoms." },
        },
        new[]
        {
            new[] { "Shapes", "triangle|3 sides|A triangle has three sides.", "square|4 equal sides|A square has four equal sides.", "pentagon|5 sides|A pentagon has five sides.", "hexagon|6 sides|A hexagon has six sides.", "octagon|8 sides|An octagon has eight sides.", "circle|no corners|A circle has no corners." },
            new[] { "Powers", "2 squared|4|Two squared is four.", "3 squared|9|Three squared is nine.", "2 cubed|8|Two cubed is eight.", "10 squared|100|Ten squared is one hundred.", "5 squared|25|Five squared is twenty-five.", "3 cubed|27|Three cubed is twenty-seven." },
        },
    };

    public static void Register()
    {
        // The keys are the names that the host's "scene" command and Engine.LoadScene take.
        Engine.scenes["menuscreen"] = Scene(MenuScreen);
        Engine.scenes["gamescreen"] = Scene(GameScreen);
        Engine.scenes["basics"] = Scene(() =>
        {
            // A demo scene: one Basics script with two cubes, cubeA a unit above the origin and
            // cubeB a unit below.
            Basics basics = Make("basics").AddComponent<Basics>();
            basics.cubeA = Make("cubeA", 0, 1).transform;
            basics.cubeB = Make("cubeB", 0, -1).transform;
        });
        // The assignment fills the Sequences script's target with a separate "target" object at
        // the origin.
        Engine.scenes["sequences"] = Scene(() => Make("sequences").AddComponent<Sequences>().target = Make("target").transform);
    }

    /// <summary>
    /// Each scene has a camera; after the setup, the values set with the host's "set" go to every
    /// script of the scene with such a field.
    /// </summary>
    static Action Scene(Action setup)
    {
        // Engine.LoadScene runs this action before it calls Awake, so inspector values are in
        // place when Awake reads them.
        return () =>
        {
            // The camera is made first in every scene and sits at z = -10, while every object made
            // by Make starts at z = 0.
            Make<Camera>("camera", 0, 0).transform.position = new Vector3(0, 0, -10);
            setup();
            // Only scripts on active objects are reached, as Engine.Scripts filters by
            // activeInHierarchy.
            foreach (MonoBehaviour script in Engine.Scripts())
            {
                foreach (var (name, value) in Host.inspector)
                {
                    FieldInfo field = script.GetType().GetField(name, AnyField);
                    // A name the script lacks gives a null field, and the null-conditional call
                    // then skips the parse as well. A value that does not parse throws
                    // FormatException out of LoadScene, which the host reports as a failed
                    // command.
                    field?.SetValue(script, Host.Parse(value, field.FieldType));
                }
            }
        };
    }

    /// <summary>
    /// Every object starts at z = 0; the parent, when given, is set after the position.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        if (parent != null)
        {
            o.transform.parent = parent.transform;
        }
        return o;
    }

    static T Make<T>(string name, float x, float y, GameObject parent = null) where T : Component, new()
    {
        return Make(name, x, y, parent).AddComponent<T>();
    }

    /// <summary>
    /// Fills a serialized field, as the inspector does.
    /// </summary>
    static void Set(Component script, string field, object value)
    {
        // The name must match a field of the script's type, or GetField returns null and the call
        // throws.
        script.GetType().GetField(field, AnyField).SetValue(script, value);
    }

    static Image Image(string name, string sprite, float x, float y, GameObject parent)
    {
        Image image = Make<Image>(name, x, y, parent);
        image.sprite = new Sprite(sprite);
        return image;
    }

    /// <summary>
    /// The three pages are empty objects handed to the menu script; the six level thumbs are made
    /// as children of the level-select page.
    /// </summary>
    static void MenuScreen()
    {
        GameObject menuPage = Make("menuPage"), modePage = Make("modePage"), levelSelectPage = Make("levelSelectPage");
        Sprite starOff = new Sprite("starOff"), starOn = new Sprite("starOn");
        var thumbs = new LevelThumbScript[6];
        for (int i = 0; i < thumbs.Length; i++)
        {
            string name = "level" + (i + 1);
            // Two rows of three, 3 units apart: thumbs 1 to 3 sit at y = 1 and thumbs 4 to 6 at y
            // = -2, with x = -3, 0, 3. For example, level5 (i = 4) lands at (0, -2).
            float x = 3 * (i % 3) - 3, y = i < 3 ? 1 : -2;
            GameObject thumb = Make(name, x, y, levelSelectPage);
            thumbs[i] = thumb.AddComponent<LevelThumbScript>();
            // Each thumb's label, lock and two stars are its children, named after the level, as
            // in level2Lock.
            Set(thumbs[i], "levelIDTxt", Make<Text>(name + "Label", x, y, thumb));
            Set(thumbs[i], "LockIcon", Image(name + "Lock", "lock", x, y, thumb));
            // Both stars start on a new sprite named like starOff, half a unit left and right of
            // the thumb and one unit below it.
            Set(thumbs[i], "star1", Image(name + "TimeStar", starOff.name, x - 0.5f, y - 1, thumb));
            Set(thumbs[i], "star2", Image(name + "MistakeStar", starOff.name, x + 0.5f, y - 1, thumb));
            Set(thumbs[i], "starDisabledSpr", starOff);
            Set(thumbs[i], "starEnabledSpr", starOn);
        }

        MenuScript menu = Make("menu").AddComponent<MenuScript>();
        Set(menu, "menuPage", menuPage);
        Set(menu, "modeSelectPage", modePage);
        Set(menu, "levelSelectPage", levelSelectPage);
        Set(menu, "ComingSoonPanel", Make("comingSoonPanel"));
        Set(menu, "SFXImage", Image("soundButton", "soundOn", 7, 4, null));
        Set(menu, "SFXOnSpr", new Sprite("soundOn"));
        Set(menu, "SFXOffSpr", new Sprite("soundOff"));
        Set(menu, "clickSFX", new AudioClip("click"));
        Set(menu, "errorSFX", new AudioClip("error"));
        // The array is in level order, level1 first.
        Set(menu, "levelThumbs", thumbs);
    }

    static void GameScreen()
    {
        // One card back per subject, in the same order as the prefixes below (Physics, Chemistry,
        // Maths); all card sprites are 1.6 by 2.
        Sprite[] backs = { new Sprite("physicsBack", 1.6f, 2), new Sprite("chemistryBack", 1.6f, 2), new Sprite("mathsBack", 1.6f, 2) };
        Sprite face = new Sprite("cardFace", 1.6f, 2);
        var cards = new CardScript[12];
        for (int i = 0; i < cards.Length; i++)
        {
            // Four columns of three rows, 2 units apart across and 2.5 down.
            GameObject card = Make("card" + (i + 1), 2 * (i % 4) - 3, 2.5f - 2.5f * (i / 4));
            card.AddComponent<SpriteRenderer>();
            cards[i] = card.AddComponent<CardScript>();
            Set(cards[i], "CardOutsideImages", backs);
            Set(cards[i], "CardInsideImage", face);
            // The item child sits on its card with its own SpriteRenderer, and the card script
            // receives it as itemSprite.
            GameObject item = Make(card.name + "Item", card.transform.position.x, card.transform.position.y, card);
            item.AddComponent<SpriteRenderer>();
            Set(cards[i], "itemSprite", item);
        }

        GameDataScript data = Make("gameData").AddComponent<GameDataScript>();
        string[] prefixes = { "Phy", "Chem", "Math" };
        for (int subject = 0; subject < 3; subject++)
        {
            // Field names are built from the prefix, so Chemistry gets Chem_Subtitles_en,
            // ChemItems_1 and Chem_Descriptions_1. The subtitle array holds each level's first
            // string, Elements then Compounds.
            Set(data, prefixes[subject] + "_Subtitles_en", levels[subject].Select(level => level[0]).ToArray());
            for (int level = 0; level < 2; level++)
            {
                // Skip(1) drops the subtitle, leaving six pairs, each split into item, match and
                // description.
                string[][] pairs = levels[subject][level].Skip(1).Select(pair => pair.Split('|')).ToArray();
                // Twelve sprites: the six items, then the six matches, so index i pairs with i +
                // 6; in Physics level 1, sprite 0 is force and sprite 6 is newton.
                Set(data, prefixes[subject] + "Items_" + (level + 1), pairs.Select(p => new Sprite(p[0])).Concat(pairs.Select(p => new Sprite(p[1]))).ToArray());
                // Twelve descriptions in the same order, each pair's text given twice, so items i
                // and i + 6 share one.
                Set(data, prefixes[subject] + "_Descriptions_" + (level + 1), pairs.Concat(pairs).Select(p => p[2]).ToArray());
            }
        }
        // Each of these arrays has one entry per level: level 1 gets 30 and 3, and level 2 gets 40
        // and 4.
        Set(data, "starTimesPhysics", new[] { 30, 40 });
        Set(data, "starTimesChemistry", new[] { 30, 40 });
        Set(data, "starTimesMaths", new[] { 30, 40 });
        Set(data, "allowedMistakesPhysics", new[] { 3, 4 });
        Set(data, "allowedMistakesChemistry", new[] { 3, 4 });
        Set(data, "allowedMistakesMaths", new[] { 3, 4 });

        GameManager manager = Make("gameManager").AddComponent<GameManager>();
        Set(manager, "cards", cards);
        Set(manager, "gameData", data);
        Set(manager, "titleText", Make<Text>("title", 0, 4.5f));
        Set(manager, "subtitleText", Make<Text>("subtitle", 0, 4));
        Set(manager, "timeErrorText", Make<Text>("hud", 6, 4.5f));
        Set(manager, "cardClickSFXs", new[] { new AudioClip("click1"), new AudioClip("click2"), new AudioClip("click3") });
        Set(manager, "correctSFX", new AudioClip("correct"));
        Set(manager, "wrongSFX", new AudioClip("wrong"));
        Set(manager, "LevelCompleteSFX", new AudioClip("levelComplete"));
        // The description text is a child of its panel, and the two stars are children of the
        // level-complete panel.
        RectTransform description = Make<RectTransform>("descriptionPanel", 0, -4);
        Set(manager, "descriptionRectTransform", description);
        Set(manager, "descriptionText", Make<Text>("description", 0, -4, description.gameObject));
        RectTransform levelComplete = Make<RectTransform>("levelCompletePanel", 0, 0);
        Set(manager, "levelCompleteRectTransform", levelComplete);
        Set(manager, "timeStar", Make<RectTransform>("timeStar", -1, 0, levelComplete.gameObject));
        Set(manager, "mistakesStar", Make<RectTransform>("mistakesStar", 1, 0, levelComplete.gameObject));
    }
}
