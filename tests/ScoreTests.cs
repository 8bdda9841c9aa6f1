/*
 * Checks the score screen that InitStanceScore opens after one frame: its word image, its digits,
 * the star sounds timed after it opens, and its button.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ScoreTests
{
    static com_score_main Show(int word, int star, int score)
    {
        com_public.InitStanceScore(word, star, score);
        Player.Frame();
        return Game.Find("com_score_main").GetComponent<com_score_main>();
    }

    static string Digits(com_score_main screen) =>
        string.Concat(screen.scoreNNN.Select(n => n.GetComponent<exSprite>()).Where(s => s.enabled).Select(s => Game.Element(s).Last()));

    [Fact]
    public void TheScoreScreenFliesInItsStarsThenAnswersAndPauses()
    {
        Game.StartGameRun();
        com_score_main screen = Show(2, 2, 305);
        Assert.Equal("com_score_word_2", Game.Element(screen.scoreWord.GetComponent<exSprite>()));
        Assert.Equal("305", Digits(screen));
        // One U_069 by 0.45 seconds, then three and a U_070 by 1.35, then timeScale 0 by 2.55; the
        // button is ignored until then, and afterwards it returns to the title at full speed.
        Player.Run(0.45f);
        Assert.Equal(1, Game.Count("sound: U_069"));
        Game.Tap("comScorecom_score_btn_0");
        Assert.Equal(1, Application.loadedLevel);
        Player.Run(0.9f);
        Assert.Equal(3, Game.Count("sound: U_069"));
        Assert.Equal(1, Game.Count("sound: U_070"));
        Player.Run(1.2f);
        Assert.Equal(0f, Time.timeScale);

        Game.Tap("comScorecom_score_btn_0");
        Assert.Equal(0, Application.loadedLevel);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void SetNumberClampsAndHidesLeadingZeros()
    {
        Game.StartGameRun(false);
        // Out of range: word 9 shows word 3 and word -1 shows word 0, and 123456 shows 99999.
        com_score_main screen = Show(9, -5, 123456);
        Assert.Equal("com_score_word_3", Game.Element(screen.scoreWord.GetComponent<exSprite>()));
        Assert.Equal("99999", Digits(screen));
        Assert.Equal(1, Game.Count("sound: U_070"));

        Game.StartGameRun(false);
        screen = Show(-1, 9, 0);
        Assert.Equal("com_score_word_0", Game.Element(screen.scoreWord.GetComponent<exSprite>()));
        Assert.Equal("0", Digits(screen));
        Player.Run(1.4f);
        Assert.Equal(3, Game.Count("sound: U_069"));
    }
}
