/*
 * Checks game rules more finely than LevelTests: combo clip order, a score counted once and rank
 * boundaries, potion clamping and use budgets, fades timed over a second, single deaths and quest
 * counters, and the slow ray and spell cooldowns. Clips records the animator's clip changes after
 * a set of presses, and several tests set quest or player fields directly to reach a state without
 * playing to it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class RuleTests
{
    /// <summary>
    /// Runs the presses, then samples the current clip every 0.02 s for 120 steps, 2.4 s in all,
    /// keeping only changes; the first entry is the clip right after the presses, so a press that
    /// starts nothing leaves the previous clip as the only entry.
    /// </summary>
    static List<string> Clips(Animator anim, params string[] presses)
    {
        Do(presses);
        List<string> seen = new List<string> { anim.currentClip };
        for (int i = 0; i < 120; i++)
        {
            Do("wait 0.02");
            if (seen.Last() != anim.currentClip) seen.Add(anim.currentClip);
        }
        return seen;
    }

    [Fact]
    public void CombosFollowTheListLinkPastTwoPressesAndPlayInOrder()
    {
        Play();
        Animator anim = Player.GetComponentInChildren<Animator>();
        // All presses of a combo go in one Do with no wait between them.
        Assert.Equal(new[] { "x_Attack_1", "x_Attack_2", "x_Attack_3" }, Clips(anim, "press X_Button", "press X_Button", "press X_Button"));
        Assert.Equal(new[] { "x_Attack_1", "x_Attack_2", "y_Attack_1" }, Clips(anim, "press X_Button", "press X_Button", "press Y_Button"));
        Assert.Equal(new[] { "y_Attack_1", "y_Attack_2" }, Clips(anim, "press Y_Button", "press Y_Button"));
        Do("axis Right_Trigger 0.6");
        // With the trigger at 0.6, X starts no clip, so only y_Attack_2 from the previous combo is
        // seen.
        Assert.Equal(new[] { "y_Attack_2" }, Clips(anim, "press X_Button"));
        Do("axis Right_Trigger 0");
        Assert.Equal(new[] { "x_Attack_1" }, Clips(anim, "press X_Button", "press Y_Button", "press Y_Button"));
    }

    [Fact]
    public void ScoreCountsComboAndTimeBandsOnceAndRanksByBoundary()
    {
        Play();
        Player.UiNbEnemyKillComboMax = 35;
        Level.FTimeLevel = 150;
        // ScoreLevel runs twice with a combo maximum of 35 and a level time of 150; a total of 21
        // shows the bands counted only once.
        Level.ScoreLevel();
        Level.ScoreLevel();
        Assert.Equal(21u, Level.UiScore);
        // Each pair sits on a boundary: D ends at 49, C runs 50 to 98, B 99 to 149, A 150 to 299,
        // S 300 to 499, SS 500 to 998 and SSS starts at 999.
        foreach (var (score, rank) in new[] { (49u, "D"), (50u, "C"), (98u, "C"), (99u, "B"), (149u, "B"), (150u, "A"), (299u, "A"), (300u, "S"), (499u, "S"), (500u, "SS"), (998u, "SS"), (999u, "SSS") })
        {
            Level.UiScore = score;
            Level.Ranking();
            Assert.Equal(rank, Level.LevelRank);
        }
    }

    [Fact]
    public void PotionsClampSpendUsesAndStopWhenTheBudgetRunsOut()
    {
        Play();
        // Every enemy is knocked out first, so nothing else changes the player's life during the
        // test.
        foreach (Enemy_Script enemy in Object.FindObjectsOfType<Enemy_Script>()) enemy.RagdollHit();
        ItemPotions up = Obj("ItemUp").GetComponent<ItemPotions>();
        Player.ILifeActual = 80;
        // 80 plus the potion is capped at 100, and one use is still spent.
        Do("key U");
        Assert.Equal(100, Player.ILifeActual);
        Assert.Equal(2, up.INumberOfUses);
        // With no uses left, U leaves life at 10.
        up.INumberOfUses = 0;
        Player.ILifeActual = 10;
        Do("key U");
        Assert.Equal(10, Player.ILifeActual);
        Do("key I", "wait 5");
        int healed = Player.ILifeActual;
        Assert.InRange(healed, 11, 99);
        Do("wait 3");
        Assert.Equal(healed, Player.ILifeActual);
    }

    [Fact]
    public void DefeatFadesTakeTheirTimeInFrames()
    {
        Play();
        UIDefeat defeat = Find<UIDefeat>();
        // Fresh objects with default colours; first's highlighted alpha starts at 0 so its fade is
        // measured from zero.
        Image image = new GameObject("FadeImage").AddComponent<Image>();
        Text text = new GameObject("FadeText").AddComponent<Text>();
        Button first = new GameObject("FadeFirst").AddComponent<Button>(), second = new GameObject("FadeSecond").AddComponent<Button>();
        first.colors = new ColorBlock { normalColor = Color.white, highlightedColor = new Color(1, 1, 1, 0) };
        // All four fades last 1 s; halfway every watched alpha is near 0.5, and 1.1 s in the
        // image, the text and first's highlight are near 1.
        defeat.StartCoroutine(defeat.Fade0ToBigger(image, 1, false));
        defeat.StartCoroutine(defeat.FadeTextToBigger(text, 1, false));
        defeat.StartCoroutine(defeat.FadeButtonToBigger(second, 1, false, false));
        defeat.StartCoroutine(defeat.FadeButtonToBigger(first, 1, true, true));
        Do("wait 0.5");
        foreach (float alpha in new[] { image.color.a, text.color.a, second.colors.normalColor.a, first.colors.highlightedColor.a })
            Assert.InRange(alpha, 0.4f, 0.6f);
        Do("wait 0.6");
        Assert.True(image.color.a > 0.95f && text.color.a > 0.95f && first.colors.highlightedColor.a > 0.95f);
    }

    [Fact]
    public void EnemiesDieOnceCountElitesAndGoForTheObjectiveWhenItIsDefended()
    {
        Play();
        Enemy_Script elite = Obj("Elite").GetComponent<Enemy_Script>();
        elite.RagdollHit();
        // The second RagdollHit must not count a second knockout.
        elite.RagdollHit();
        Do("wait 0.1");
        Assert.Equal(1u, Level.UiNumberEnemyKO);
        Assert.Equal(Quest.PrimaryQuest.ReachObjective, TheQuest.PrimaryQActual);
        TheQuest.PrimaryQActual = Quest.PrimaryQuest.DefendObjective;
        TheQuest.BIsUpdate = false;
        Do("wait 0.1");
        // Enemy1 is put 5 units from the objective; three seconds later the objective has lost
        // life, and the static LifeElementToDefend holds the same value.
        Obj("Enemy1").transform.position = TheQuest.ObjectiveToDefend.transform.position + Vector3.right * 5;
        Do("wait 3");
        Assert.True(TheQuest.ObjectiveToDefend.ILifeActual < 100);
        Assert.Equal(TheQuest.ObjectiveToDefend.ILifeActual, LevelComponents.LifeElementToDefend);
    }

    [Fact]
    public void DefeatAllAndDefeatXCountTheKillsLeft()
    {
        Play();
        TheQuest.PrimaryQActual = Quest.PrimaryQuest.DefeatAllEnnemys;
        KO("Enemy1");
        Do("wait 0.1");
        // One knockout leaves 2 to defeat in DefeatAllEnnemys.
        Assert.Equal(2, TheQuest.INumberEnnemyToDefeatPQ);
        TheQuest.PrimaryQActual = Quest.PrimaryQuest.DefeatXEnnemys;
        TheQuest.BIsUpdate = false;
        Do("wait 0.1");
        // DefeatXEnnemys sets its own count, between 10 and 99, which one knockout lowers by 1.
        int left = TheQuest.INumberEnnemyToDefeatPQ;
        Assert.InRange(left, 10, 99);
        KO("Enemy2");
        Do("wait 0.1");
        Assert.Equal(left - 1, TheQuest.INumberEnnemyToDefeatPQ);
    }

    [Fact]
    public void SlowRayGrowsThenShrinksAndCooldownsDependOnTheButton()
    {
        Play();
        Do("axis Left_Trigger 1", "wait 0.1", "axis Left_Trigger 0", "wait 0.5");
        // Counted from the pull, the ray is 80 or more at 0.6 s, shrinking but above 0 at 14.9 s,
        // and 0 at 15.9 s.
        Assert.True(TimeSlow.slowRay >= 80);
        Do("wait 14.3");
        Assert.True(TimeSlow.slowRay < 80 && TimeSlow.slowRay > 0);
        Do("wait 1");
        Assert.Equal(0, TimeSlow.slowRay);
        // B and Y are cast in one Do with the trigger held; 20 s later their fills differ, about
        // 0.66 and 0.5, so each button keeps its own cooldown.
        Do("axis Right_Trigger 1", "press B_Button", "press Y_Button", "axis Right_Trigger 0", "wait 20");
        Assert.InRange(Obj("SpeRightFill").GetComponent<Image>().fillAmount, 0.64f, 0.68f);
        Assert.InRange(Obj("SpeUpFill").GetComponent<Image>().fillAmount, 0.48f, 0.51f);
    }
}
