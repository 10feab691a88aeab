/*
 * Plays the story level, and once the InGame scene, through Game's typed commands and checks
 * object state or the lines the commands print: image fills and texts from show, and sound,
 * vibration, scene and screenshot lines. Most tests begin with Play, which leaves the level in
 * game after its start screen and camera travel. InFront then places a named object before the
 * player and can set its life. Many assertions use Contains on printed numbers, so they match a
 * prefix, such as 0.1 for 0.15.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LevelTests
{
    /// <summary>
    /// Moves the named object two units along world +z from the player's position; the player's
    /// facing is not used. A life of 0 or more overwrites the EnemyComponents life, while the
    /// default -1 skips that step, which lets the props test place objects that have no such
    /// component.
    /// </summary>
    static GameObject InFront(string name, int life = -1)
    {
        GameObject go = Obj(name);
        go.transform.position = Player.transform.position + Vector3.forward * 2;
        if (life >= 0) go.GetComponent<EnemyComponents>().ILifeActual = life;
        return go;
    }

    [Fact]
    public void StartScreenShowsLoadingTipsThenTravelsAndShowsTheHud()
    {
        // Load rather than Play, so the start screen with its loading bar and tips is still up.
        Load("LevelStory");
        string screen = Do("wait 1", "press Right_Bumper", "show");
        Assert.Contains("image LoadingBar: 0.2", screen);
        Assert.Contains("text Tip1: Chain X and Y", screen);
        Assert.DoesNotContain("CountDeath", screen);
        // The first A press comes one second in and the second 5.5 s in, past the 5.1 s Play waits
        // before its own press; only after the second is the level in camera travel.
        Do("press A_Button", "wait 4.5", "press A_Button");
        Assert.Equal(LevelComponents.CurrentStateLevel.CameraTravel, Level.StateofCurrentLevel);
        Do("wait 3");
        Assert.Equal(LevelComponents.CurrentStateLevel.InGame, Level.StateofCurrentLevel);
        Assert.Contains("text CountDeath: 0 K.O.", Do("show"));
        Assert.Null(Find<LoadingDisplay>());
    }

    [Fact]
    public void StickMovesSprintGoesFasterAndTheCameraFollowsAndTurns()
    {
        Play();
        Vector3 start = Player.transform.position;
        // One second at full forward stick must cover between 2.5 and 5 units.
        Do("axis Left_Stick_Y_Axis 1", "wait 1");
        float walked = Vector3.Distance(start, Player.transform.position);
        Assert.InRange(walked, 2.5f, 5f);
        Do("hold A_Button", "wait 1", "release A_Button", "axis Left_Stick_Y_Axis 0");
        // The sprint second must add more than 1.8 times the walked distance: with 3 units walked,
        // the total from the start must exceed 3 + 5.4 = 8.4.
        Assert.True(Vector3.Distance(start, Player.transform.position) - walked > 1.8f * walked);
        Assert.True(Vector3.Distance(Camera.main.transform.position, Player.transform.position) < 15);
        Do("axis Right_Stick_X_Axis 1", "wait 0.5", "axis Right_Stick_X_Axis 0");
        Assert.InRange(Camera.main.GetComponent<CameraControl>().WayFollow, 45, 55);
    }

    [Fact]
    public void XAndYCombosHitBleedKillAndLunge()
    {
        Play();
        // InFront is given no life here, so the values checked below are what the hits leave from
        // the enemy's own life.
        EnemyComponents enemy = InFront("Enemy1").GetComponent<EnemyComponents>();
        Vector3 before = Player.transform.position;
        // The short wait lets the hit resolve inside this Do, so its sound line is part of the
        // captured text.
        string hit = Do("press Y_Button", "wait 0.1");
        Assert.Equal(70, enemy.ILifeActual);
        Assert.True(Player.transform.position.z > before.z + 0.2f);
        Assert.Equal("Hited", enemy.GetComponent<Animator>().currentClip);
        // Index 1 depends on the order of the enemy's children; that child carries the particle
        // system expected to play on a hit.
        Assert.True(enemy.transform.GetChild(1).GetComponent<ParticleSystem>().isPlaying);
        Assert.Matches(@"sound Hit\d 0.2\n", hit);
        // Two more Y presses, 0.2 s apart, take life from 70 to 10 by the end of the 1.2 s wait;
        // from 10 one X press then kills.
        Do("wait 0.1", "press Y_Button", "wait 0.2", "press Y_Button", "wait 1.2");
        Assert.Equal(10, enemy.ILifeActual);
        Do("press X_Button", "wait 0.2");
        Assert.True(enemy.GetComponent<Enemy_Script>().IsDead);
        Assert.Equal(1u, Level.UiNumberEnemyKO);
    }

    [Fact]
    public void SpecialsCastWithTheRightTriggerAndRestartTheirCooldowns()
    {
        Play();
        // The right trigger stays at 1 until it is set back to 0 further down, so the B, Y and X
        // presses below are all made with it held.
        string run = Do("axis Right_Trigger 1", "wait 0.1", "show");
        Assert.DoesNotContain("text SpecialLabel", run);
        run = Do("press B_Button", "wait 0.1");
        Assert.True(Find<Amaterasu>().GetComponent<ParticleSystem>().isPlaying);
        // GamePad.SetVibration prints a line only when the motor values change; here left 0 and
        // right 1.
        Assert.Contains("vibration One 0 1", run);
        // The right special's fill prints 0.00 right after the cast, its cooldown starting from
        // empty.
        Assert.Contains("image SpeRightFill: 0.00", Do("show"));
        Do("press Y_Button", "wait 0.5");
        Assert.NotNull(Find<AttractSphere>());
        Assert.Equal(1f, Camera.main.GetComponent<BlacknWhite>().AttractSphere);
        Do("wait 5");
        Assert.Equal(0f, Camera.main.GetComponent<BlacknWhite>().AttractSphere);
        Assert.Contains("sound CastTornado", Do("press X_Button", "wait 0.1"));
        Assert.NotNull(Find<TornadeAttract>());
        Assert.True(PlayerControler.useSpell);
        Do("axis Right_Trigger 0", "wait 5");
        Assert.Null(Find<TornadeAttract>());
        Assert.False(PlayerControler.useSpell);
        // Five seconds after the X cast the left special's fill prints as 0.1 followed by any
        // further digits.
        Assert.Contains("image SpeLeftFill: 0.1", Do("show"));
    }

    [Fact]
    public void LeftTriggerSlowsTimeForAHundredMana()
    {
        Play();
        // One pull and release within 0.2 s; mana is 0 afterwards, the hundred named in the test
        // spent at once.
        string run = Do("axis Left_Trigger 1", "wait 0.1", "axis Left_Trigger 0", "wait 0.1");
        Assert.Contains("sound TimeStop", run);
        Assert.Equal(0, Player.IManaActual);
        Assert.True(Obj("Elite").GetComponent<Enemy_Script>().IsTimeSlowed);
        Assert.Equal(0.4f, GameObject.FindGameObjectWithTag("SourceMusic").GetComponent<AudioSource>().pitch);
        // With no mana left a second pull plays no TimeStop sound.
        Assert.DoesNotContain("sound TimeStop", Do("axis Left_Trigger 1", "wait 0.1", "axis Left_Trigger 0"));
        Do("wait 16");
        Assert.False(Obj("Elite").GetComponent<Enemy_Script>().IsTimeSlowed);
    }

    [Fact]
    public void DashZoneSlowsTheEnemiesInsideAndHurtsThemWhenGone()
    {
        Play();
        GameObject gone = Obj("Enemy1"), enemy = Obj("Enemy2");
        // Enemy2 is put one unit right of Enemy1 and the zone, scaled by 4, is centred on Enemy2,
        // so Enemy1 is close to it too; the Elite, left where it was, must not be slowed.
        enemy.transform.position = gone.transform.position + Vector3.right;
        GameObject zone = new GameObject("DashZone");
        zone.transform.position = enemy.transform.position;
        zone.transform.localScale = Vector3.one * 4;
        zone.AddComponent<Dash>();
        Do("wait 0.1");
        Assert.True(enemy.GetComponent<Enemy_Script>().IsTimeSlowed);
        Assert.False(Obj("Elite").GetComponent<Enemy_Script>().IsTimeSlowed);
        // Enemy1 is destroyed while the zone still exists; the error count is read only after
        // that, so the check covers just the zone's own destruction, which must kill Enemy2
        // without any engine error.
        Object.Destroy(gone);
        Do("wait 0.1");
        int errors = Engine.Errors;
        Object.Destroy(zone);
        Do("wait 0.1");
        Assert.True(enemy.GetComponent<Enemy_Script>().IsDead);
        Assert.Equal(errors, Engine.Errors);
    }

    [Fact]
    public void PotionKeysHealAndRestoreMana()
    {
        Play();
        // Low values make the potion gains visible: U takes life from 40 to 90 and P takes mana
        // from 10 to 40.
        Player.ILifeActual = 40;
        Player.IManaActual = 10;
        Do("key U", "key P");
        Assert.Equal(90, Player.ILifeActual);
        Assert.Equal(40, Player.IManaActual);
        Do("key I", "key O", "wait 1");
        Assert.True(Player.ILifeActual > 90 && Player.IManaActual > 40);
        // Each D-pad direction is pushed and released with 0.1 s waits; the Select then reads the
        // use counts of the slots in the order Up, Down, Right, Left.
        Do("axis D_PAD_Y_Axis 1", "wait 0.1", "axis D_PAD_Y_Axis 0", "axis D_PAD_X_Axis -1", "wait 0.1", "axis D_PAD_X_Axis 0", "wait 0.1");
        Assert.Equal(new[] { 1, 2, 2, 1 }, new[] { "Up", "Down", "Right", "Left" }.Select(d => Obj("Item" + d).GetComponent<ItemPotions>().INumberOfUses));
    }

    [Fact]
    public void ItemSlotEmptiesOnUseAndRefillsInTwoSeconds()
    {
        Play();
        Do("key U", "wait 0.1");
        // Right after U the slot's background shows a fill printed from 0.0; past two seconds it
        // no longer appears in the show output.
        Assert.Contains("image ItemUpBackground: 0.0", Do("show"));
        Do("wait 2.1");
        Assert.DoesNotContain("ItemUpBackground", Do("show"));
        Player.BIsDead = true;
        Do("wait 0.1");
        // Assert.False here goes through UnityEngine.Object's implicit bool conversion of the
        // found object, checked once the player is dead.
        Assert.False(Obj("ItemUpBackground"));
    }

    [Fact]
    public void QuestChainLeadsToVictoryWithATextPerQuest()
    {
        Play();
        Assert.Contains("An elite guards", Do("wait 3", "show"));
        KO("Elite");
        Do("wait 0.1");
        Assert.Equal(Quest.PrimaryQuest.ReachObjective, TheQuest.PrimaryQActual);
        // The player is moved directly onto DestinationPQuest instead of walking there.
        Player.transform.position = TheQuest.DestinationPQuest;
        Do("wait 0.1");
        Assert.Equal(Quest.PrimaryQuest.DefendObjective, TheQuest.PrimaryQActual);
        Assert.Contains("Defend it until the time runs out", Do("wait 3", "show"));
        KO("Enemy1");
        KO("Enemy2");
        // When the escort objective is checked, the defend phase has run 0.1 + 3 + 57.5 = 60.6 s
        // since the player reached the destination.
        Do("wait 57.5");
        Assert.Equal(Quest.PrimaryQuest.EscortObjective, TheQuest.PrimaryQActual);
        Do("wait 6");
        Assert.Equal(LevelComponents.CurrentStateLevel.Victory, Level.StateofCurrentLevel);
    }

    [Fact]
    public void VictoryScoresAndRanks()
    {
        Play();
        // Key B wins the level outright, as the cheats test also shows; 3.5 s later the state
        // output holds the score and rank.
        Do("key B", "wait 3.5");
        // A score of 20 is below the 50 that RuleTests gives as the lowest C, so the rank is D.
        Assert.Contains("score 20\nrank D", Do("state"));
        Assert.True(Level.BLevelIsPausing);
    }

    [Fact]
    public void DefeatFreezesTheGameAndShowsItsPanel()
    {
        Play();
        Player.ILifeActual = 0;
        Player.BIsDead = true;
        Do("wait 1");
        Assert.Equal(LevelComponents.CurrentStateLevel.Defeat, Level.StateofCurrentLevel);
        // A second after death time is slowed but not stopped; ten seconds later it is stopped.
        Assert.InRange(Time.timeScale, 0.1f, 0.9f);
        Do("wait 10");
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("text DefeatText: You have been defeated.", Do("show"));
        // The return button still responds to a click while timeScale is 0.
        Assert.Contains("scene MenuSelectLevel", Do("click DefeatReturn"));
        Play();
        KO("Elite");
        Do("wait 0.1");
        // With the player on the quest destination the defend phase runs; InFront then puts both
        // enemies two units from the player, and after thirty seconds the defeat text names the
        // soul.
        Player.transform.position = TheQuest.DestinationPQuest;
        Do("wait 0.1");
        InFront("Enemy1");
        InFront("Enemy2");
        Assert.Contains("text DefeatText: The soul has been destroyed.", Do("wait 30", "show"));
    }

    [Fact]
    public void PauseMenuShowsTheQuestOptionsCombosAndLeaves()
    {
        Play();
        string paused = Do("press Start_Button", "show");
        // The pause menu stops time completely; B brings it back to 1 and removes the pause mini
        // map.
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("text QuestName: Quest : Defeat the elite", paused);
        Assert.Contains("text QuestDescription: 0 enemies K.O.", paused);
        Assert.True(Obj("PauseMiniMap"));
        Do("press B_Button");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Obj("PauseMiniMap"));
        Do("press Start_Button", "click Combos");
        Assert.Contains("text CombosText", Do("show"));
        Do("press B_Button", "wait 0.1", "click Options");
        Assert.Contains("selected MiniMapToggle", Do("show"));
        // Quit leads to level selection and must restore timeScale itself, since Game.Load, which
        // also resets it, is not called in between.
        Assert.Contains("scene MenuSelectLevel", Do("press B_Button", "click Quit"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void InGameOptionsSetCameraSpeedMiniMapAndItems()
    {
        Play();
        // The chain opens Options, submits, steps the D-pad down twice and right once, releasing
        // it with 0.1 s waits between steps.
        Do("press Start_Button", "wait 0.1", "click Options", "press Submit", "axis D_PAD_Y_Axis -1", "wait 0.1", "axis D_PAD_Y_Axis 0", "wait 0.1", "axis D_PAD_Y_Axis -1", "wait 0.1", "axis D_PAD_Y_Axis 0", "wait 0.1", "axis D_PAD_X_Axis 1", "wait 0.1", "axis D_PAD_X_Axis 0");
        // The third argument is a count of decimal places, so vitTurn must round to 110.0.
        Assert.Equal(110, Camera.main.GetComponent<CameraControl>().vitTurn, 1);
        Assert.Equal(3, Obj("ItemDown").GetComponent<ItemPotions>().INumberOfUses);
        Do("click ItemsToggle", "press B_Button", "press B_Button", "wait 0.1");
        Assert.False(Obj("MiniMap"));
        Assert.False(Obj("ItemUp"));
    }

    [Fact]
    public void HudShowsLifeSlashBloodBorderAndCounters()
    {
        Play();
        // Eight seconds in game with no input are enough for life to drop below 90.
        Do("wait 8");
        string hud = Do("show");
        Assert.True(Player.ILifeActual < 90);
        // The expected prefix uses integer division: with 73 life, 73 / 10 is 7 and the line must
        // start with 0.7.
        Assert.Contains("image PlayerLife: 0." + (Player.ILifeActual / 10), hud);
        Assert.True(Obj("LifeBorder").GetComponent<Image>().enabled);
        Assert.NotNull(Obj("LifeBorder").GetComponent<Image>().sprite);
        KO("Enemy1");
        KO("Enemy2");
        hud = Do("wait 0.1", "show");
        Assert.Contains("text CountDeath: 2 K.O.", hud);
        Assert.Contains("text ComboKill: 2 combos", hud);
        // Life at 40 while suffering must pick the Blood3 border sprite.
        Player.ILifeActual = 40;
        Player.BIsSuffering = true;
        Do("wait 0.1");
        Assert.Equal("Blood3", Obj("LifeBorder").GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void KillsWithinTheDelayChainAndTheChainResets()
    {
        Play();
        KO("Enemy1");
        // Enemy2 falls 2 s after Enemy1, inside the combo delay, so the chain reaches 2.
        Do("wait 2");
        KO("Enemy2");
        Do("wait 0.1");
        Assert.Equal(2u, Player.UiNbEnemyKillCombo);
        // The Elite falls 0.1 + 3.1 = 3.2 s after Enemy2, past the delay, so the chain restarts at
        // 1 while the maximum keeps 2; the delay thus lies between 2 and 3.2 s.
        Do("wait 3.1");
        KO("Elite");
        Do("wait 0.1");
        Assert.Equal(1u, Player.UiNbEnemyKillCombo);
        Assert.Equal(2u, Player.UiNbEnemyKillComboMax);
    }

    [Fact]
    public void DestinationMarkerOnScreenAtTheEdgeAndToggledByT()
    {
        Play();
        Destination marker = Find<Destination>();
        // At the start the destination is on screen, 130 m away; turning the camera right for 1.8
        // s puts it off screen.
        Assert.Contains("text DestinationDistance: 130m", Do("wait 0.1", "show"));
        Do("axis Right_Stick_X_Axis 1", "wait 1.8", "axis Right_Stick_X_Axis 0", "wait 1");
        Assert.DoesNotContain("DestinationDistance", Do("show"));
        Assert.Equal("OffScreen", marker.GetComponent<Image>().sprite.name);
        Vector3 p = marker.transform.position;
        // The box is centred on (960, 540) and reaches 864.1 sideways and 486.1 up and down, 0.9
        // of 960 and of 540 plus 0.1 of slack; the edge marker must stay inside it.
        Assert.True(p.x <= 960 + 864.1f && p.x >= 960 - 864.1f && p.y <= 540 + 486.1f && p.y >= 540 - 486.1f);
        Transform cam = Camera.main.transform;
        // A target 50 units straight behind the camera must also give the off-screen sprite rather
        // than a marker on screen.
        marker.TDestination.position = cam.position - cam.forward * 50;
        Assert.DoesNotContain("DestinationDistance", Do("wait 0.1", "show"));
        Assert.Equal("OffScreen", marker.GetComponent<Image>().sprite.name);
        Do("key T", "key T", "wait 0.1");
        Assert.False(marker.GetComponent<Image>().enabled);
    }

    [Fact]
    public void MiniMapShowsTheMapOfItsScene()
    {
        Play();
        Assert.Equal("MapStory", Obj("MiniMap").GetComponent<RawImage>().texture.name);
        Play("InGame");
        Assert.Equal("MapTest", Obj("MiniMap").GetComponent<RawImage>().texture.name);
    }

    [Fact]
    public void TextBoxTypesCompletesOnBAndCloses()
    {
        Play();
        string typing = Do("wait 0.5", "show");
        // Half a second in, the text box has typed only the start of its text; B then completes it
        // at once.
        Assert.Contains("text TextBoxText: An elite", typing);
        Assert.DoesNotContain("collect them.", typing);
        Assert.Contains("Defeat it and collect them.", Do("press B_Button", "show"));
        Text shown = Obj("TextBoxText").GetComponent<Text>();
        TextBox.SetText("ab cd", TextBox.DefilSpeed.MEDIUM);
        // At medium speed 0.1 s shows three characters, the space included.
        Do("wait 0.1");
        Assert.Equal("ab ", shown.text);
        // Right after this call the TextBox object is not found; a second later it shows the new
        // text, and B then closes it.
        TextBox.SetText("Refused first", TextBox.DefilSpeed.HIGH);
        Assert.False(Obj("TextBox"));
        Assert.Contains("text TextBoxText: Refused first", Do("wait 1", "show"));
        Do("press B_Button");
        Assert.False(Obj("TextBox"));
    }

    [Fact]
    public void PropsBreakUnderAttacks()
    {
        Play();
        string run = "";
        // The bench piece is turned to 90 degrees on y beforehand; after the break it must keep
        // that y and end tilted by about 20 degrees on z.
        Transform half = Obj("BenchPiece0").transform;
        half.localRotation = Quaternion.Euler(0, 90, 0);
        foreach (string name in new[] { "Bench", "Trash", "Lamp" })
        {
            // Each prop is put in front of the player and hit with one X press, with 1.5 s for it
            // to break.
            InFront(name);
            run += Do("press X_Button", "wait 1.5");
        }
        // Splitting on the sound text gives one more part than there are matches, hence the minus
        // one.
        Assert.Equal(3, run.Split("sound Break").Length - 1);
        Assert.InRange(half.localEulerAngles.y, 89.9f, 90.1f);
        Assert.InRange(half.localEulerAngles.z, 19.9f, 21.1f);
        Assert.Null(Obj("Trash"));
        Assert.Null(Obj("LampPiece0"));
        Assert.NotNull(Obj("Lamp"));
        Assert.True(Level.UiScore >= 12);
    }

    [Fact]
    public void LeftBumperSavesAScreenshot()
    {
        Play();
        // The path is what follows the 11 characters of the screenshot prefix and its space.
        string line = Do("press Left_Bumper", "wait 0.1").Split('\n').First(l => l.StartsWith("screenshot "));
        Assert.True(File.Exists(line.Substring(11)));
    }

    [Fact]
    public void FpsCounterShowsFrameTime()
    {
        Play();
        // 1000 ms / 60 frames is 16.7 ms, the frame time the counter must show with its 60 fps.
        Assert.Contains("label 16.7 ms (60 fps)", Do("wait 1", "show"));
    }

    [Fact]
    public void LowLifeBeatsTheHeartFadesVolumesAndHurts()
    {
        Play();
        // Life 30 with Enemy1 in front for three seconds brings heartbeat and pain sounds and a
        // lowered music volume.
        Player.ILifeActual = 30;
        InFront("Enemy1");
        string run = Do("wait 3");
        Assert.Contains("sound HeartBeat", run);
        Assert.Contains("sound Pain", run);
        Assert.True(AudioManager.Instance.VolumeMusic < 1);
        // Back at full life with the enemy knocked out, the heartbeat stops and the music volume
        // returns to 1.
        Player.ILifeActual = 100;
        KO("Enemy1");
        Do("wait 0.1");
        Assert.False(Obj("HeartBeat").GetComponent<AudioSource>().isPlaying);
        Assert.Equal(1, AudioManager.Instance.VolumeMusic);
    }

    [Fact]
    public void PoolHandsOutGrowsAndTakesBack()
    {
        Play();
        Pool pool = Find<Pool>();
        // Mouse button 0 gets one pooled enemy, placed at the origin; ten Get calls then bring the
        // pool to 11 children.
        Do("mouse 0");
        GameObject first = Find<PoolEnnemy>().gameObject;
        Assert.Equal(Vector3.zero, first.transform.position);
        for (int i = 0; i < 10; i++) pool.Get();
        Assert.Equal(11, pool.transform.childCount);
        // Death deactivates the object and keeps it under the pool's transform.
        first.GetComponent<PooledObject>().Death();
        Assert.False(first.activeSelf);
        Assert.Same(pool.transform, first.transform.parent);
        Do("wait 2");
        // An object taken two seconds later is active 1.1 s on and inactive again two seconds
        // after that.
        GameObject other = pool.Get();
        Do("wait 1.1");
        Assert.True(other.activeSelf);
        Do("wait 2");
        Assert.False(other.activeSelf);
        // Eleven more Get calls leave the count at 11, so the pool reuses the objects it holds
        // instead of growing.
        for (int i = 0; i < 11; i++) pool.Get();
        Assert.Equal(11, pool.transform.childCount);
    }

    [Fact]
    public void TramStopsAtItsStartAndRestarts()
    {
        Play();
        TramScript tram = Find<TramScript>();
        // The tram's stop is expected 100 units back along x and 100 forward along z from the
        // player's position at this moment.
        Vector3 start = new Vector3(Player.transform.position.x - 100, Player.transform.position.y, Player.transform.position.z + 100);
        // Steps of 0.02 s, at most 300 of them or 6 s, until the tram reports it has stopped.
        for (int i = 0; i < 300 && !tram.bStopTram; i++) Do("wait 0.02");
        Assert.Equal(start, tram.transform.position);
        Do("wait 3.1");
        Assert.False(tram.bStopTram);
        Assert.NotEqual(start, tram.transform.position);
    }

    [Fact]
    public void EffectsBloodOnGroundExplosionAndAmaterasu()
    {
        Load("LevelStory");
        Assert.Contains("sound BloodDrop", Do("wait 1"));
        Assert.True(Obj("Blood").GetComponent<ParticleSystem>().isPlaying);
        // Holding E for 0.1 s starts the explosion; the key is released before the test ends.
        Do("hold E", "wait 0.1");
        Assert.True(Obj("Explode").GetComponent<ParticleSystem>().isPlaying);
        Do("release E");
    }

    [Fact]
    public void KeyboardCheatsRefillLifeWinAndSkipCooldowns()
    {
        Play();
        Player.ILifeActual = 20;
        Do("key Q");
        Assert.Equal(100, Player.ILifeActual);
        // After a red special cast, key A makes that special ready again at once.
        Do("axis Right_Trigger 1", "press B_Button", "axis Right_Trigger 0", "wait 0.1", "key A", "wait 0.1");
        Assert.True(Player.BIsReady[(int)PlayerControler.Color.Red]);
        Do("key B");
        Assert.Equal(LevelComponents.CurrentStateLevel.Victory, Level.StateofCurrentLevel);
    }

    [Fact]
    public void JsonLoggerWritesToTheConsole()
    {
        // The console is swapped by hand as Game.Do does, and restored before the assertion.
        TextWriter console = System.Console.Out;
        StringWriter output = new StringWriter();
        System.Console.SetOut(output);
        Boomlagoon.JSON.JSONLogger.Log("parsed");
        Boomlagoon.JSON.JSONLogger.Error("broken");
        System.Console.SetOut(console);
        Assert.Equal("log parsed\nerror broken\n", output.ToString());
    }
}
