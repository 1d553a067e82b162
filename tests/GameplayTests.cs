// The gameplay scene's jobs (scene 1), each run as a player runs it from the start, and the engine
// parts that the scene's objects hand to the package scripts.
using CoverShooter;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Every test starts from Game.Start, which clears the saved values and resets the static state
/// that earlier tests leave behind: the timeScale, the shop flags, quit and the control axes. Flags
/// such as gameplaymanager.missionCompleteFlag and MissionManager.enimiesKilled are static, so
/// tests cannot overlap; the assembly attribute in Game.cs runs them one at a time.
/// </summary>
public class GameplayTests
{
    /// <summary>
    /// Sends OnDead to each named enemy of the mission, such as Enemy1_0, and waits 0.1 s after
    /// each one. The result is the static kill count for the whole mission, not only the kills from
    /// this call, so calling Kills(1, 0) and then Kills(1, 1) returns 1 and then 2.
    /// </summary>
    static int Kills(int mission, params int[] enemies)
    {
        foreach (int k in enemies) Game.Do("call Enemy" + mission + "_" + k + " OnDead", "wait 0.1");
        return MissionManager.enimiesKilled;
    }

    [Fact]
    public void Mission_0_starts_with_the_parachute_drop_and_its_tutorial()
    {
        // MS is the saved value that picks the mission. At 0 the scene opens on the parachute drop
        // instead of placing the player.
        Game.Start(1, ("MS", 0));
        Assert.True(Game.Shown("ParachuteDrop") && Game.Shown("CircleParticles") && Game.Shown("JoystickHand"));
        Assert.False(Game.Shown("ShootingUI") || Game.Shown("Player") || Game.Shown("Mission0"));
        Assert.Equal("Successfully Land Near Enemy Base", Game.Text("ObjectiveText"));
        // The timings add up from the start: the joystick hint is gone by 2 s, the parachute hint
        // shows by 5 s and is gone again by 8 s.
        Game.Do("wait 2");
        Assert.False(Game.Shown("JoystickHand"));
        Game.Do("wait 3");
        Assert.True(Game.Shown("ParachuteHand"));
        Game.Do("wait 3");
        Assert.False(Game.Shown("ParachuteHand"));
    }

    [Fact]
    public void Other_missions_place_the_player_with_their_stage_and_level_set()
    {
        Game.Start(1, ("MS", 3));
        // The positions are compared as strings, rounded to two decimals by the stub's ToString,
        // so small float differences do not fail the test.
        Assert.Equal(Game.Obj("Position3").transform.position.ToString(), Game.Obj("Player").transform.position.ToString());
        Assert.True(Game.Shown("Stage3_0") && Game.Shown("lvl2") && Game.Shown("MainCamera"));
        Assert.False(Game.Shown("Stage3_1") || Game.Shown("lvl3") || Game.Shown("ParachuteUI") || Game.Shown("ScopeButton"));
        // The objective banner is still up at 4.8 s and gone by 5.0 s, so it hides at some point
        // between those two times.
        Game.Do("wait 4.8");
        Assert.True(Game.Shown("Objective"));
        Game.Do("wait 0.2");
        Assert.False(Game.Shown("Objective"));
    }

    [Fact]
    public void Scope_button_and_level_set_follow_mission_and_gun()
    {
        Game.Start(1, ("MS", 5));
        Assert.True(Game.Shown("ScopeButton") && Game.Shown("lvl2"));
        // A second Start in the same test reloads the scene with new saved values. Mission 7 with
        // GunId 6 shows lvl3 instead of lvl2.
        Game.Start(1, ("MS", 7), ("GunId", 6));
        Assert.True(Game.Shown("ScopeButton") && Game.Shown("lvl3"));
        Assert.False(Game.Shown("lvl2"));
    }

    [Fact]
    public void Parachute_opens_on_P_and_landing_hands_over_to_shooting()
    {
        Game.Start(1, ("MS", 0));
        // The parachute is hidden 1.7 s after P is pressed and shown by 1.8 s.
        Game.Do("key P", "wait 1.7");
        Assert.False(Game.Shown("Parachute"));
        Game.Do("wait 0.1");
        Assert.True(Game.Shown("Parachute"));
        Game.Do("wait 0.5");
        Assert.Equal("(1, 1, 1)", Game.Obj("Parachute").transform.localScale.ToString());
        // The last argument is the number of decimal places to compare. The stub's eulerAngles
        // returns values in 0..360, so a downward pitch of 20 degrees reads as 20.
        Assert.Equal(-12, Game.Obj("ParachuteCamera").transform.position.z, 3);
        Assert.Equal(20, Game.Obj("ParachuteCamera").transform.rotation.eulerAngles.x, 3);
        // The remaining 30 s covers the fall and the landing. After that, the player stands at
        // Position0 and the shooting UI has taken over from the parachute UI.
        Game.Do("wait 30");
        Assert.True(Game.Shown("Player") && Game.Shown("Mission0") && Game.Shown("Stage0_0") && Game.Shown("ShootingUI"));
        Assert.False(Game.Shown("lvl1") || Game.Shown("ParachuteUI") || Game.Shown("FailPanel"));
        Assert.Equal(Game.Obj("Position0").transform.position.ToString(), Game.Obj("Player").transform.position.ToString());
    }

    [Fact]
    public void Parachute_dive_and_steer_then_too_low_unopened_fails()
    {
        Game.Start(1, ("MS", 0));
        var rb = Game.Get<Rigidbody>("ParachuteDrop");
        // Full forward and full left for 1 s. Forward lowers the drag to 0.25, and the left turn
        // reads as a yaw of about 300, which is about -60 degrees wrapped into 0..360.
        Game.Do("axis Vertical1 1", "axis Horizontal1 -1", "wait 1");
        Assert.Equal(0.25f, rb.drag);
        Assert.InRange(Game.Obj("ParachuteDrop").transform.rotation.eulerAngles.y, 290, 310);
        // Once the axes are released, the drag is back at 1 within 0.1 s.
        Game.Do("axis Vertical1 0", "axis Horizontal1 0", "wait 0.1");
        Assert.Equal(1f, rb.drag);
        // The parachute was never opened, so the fall ends in failure: the fail panel shows, time
        // is stopped at scale 0, and the player is never placed.
        Game.Do("wait 30");
        Assert.True(Game.Shown("FailPanel"));
        Assert.Equal(0, Time.timeScale);
        Assert.False(Game.Shown("Player"));
        // Restart clears the fail panel within 7 s, even though timeScale was 0 when the test
        // called it.
        Game.Do("call GameManager OnclickRestart", "wait 7");
        Assert.False(Game.Shown("FailPanel"));
    }

    [Fact]
    public void Kills_show_the_next_stages_and_complete_the_mission()
    {
        Game.Start(1, ("MS", 1));
        // The set command lowers totalMission on Mission1 to 3, so the third kill completes the
        // mission.
        Game.Do("set Mission1 MissionManager totalMission 3");
        Assert.Equal(1, Kills(1, 0));
        Assert.True(Game.Shown("Stage1_1"));
        Assert.False(Game.Shown("Stage1_2"));
        Assert.Equal(2, Kills(1, 1));
        Assert.True(Game.Shown("Stage1_2"));
        Assert.False(gameplaymanager.missionCompleteFlag);
        // Debug.LogError prints lines that start with "Error", so this checks that the completing
        // kill logs no error.
        Assert.DoesNotContain("Error", Game.Do("call Enemy1_2 OnDead", "wait 0.1"));
        Assert.True(gameplaymanager.missionCompleteFlag);
        Assert.True(Game.Get<MissionManager>("Mission1").missionComplete);
    }

    [Fact]
    public void Complete_gives_coins_unlocks_the_next_mission_and_pauses_after_3s()
    {
        Game.Start(1, ("MS", 1), ("PlayerCoins", 100));
        // This test does not use the set command, yet three kills still complete mission 1. The
        // saved 100 coins grow to 350, a reward of 250.
        Kills(1, 0, 1, 2);
        Assert.Equal(350, PlayerPrefs.GetInt("PlayerCoins"));
        // Completing mission 1 saves 2 as the Mission value.
        Assert.Equal(2, PlayerPrefs.GetInt("Mission"));
        Assert.True(Crosshair.GameComplete);
        // The complete panel shows between 2.8 s and 3.0 s after completion. An ad request for
        // "chaping" is printed in the same step, and time then stops at scale 0.
        Game.Do("wait 2.8");
        Assert.False(Game.Shown("CompletePanel"));
        Assert.Contains("Ad request: chaping", Game.Do("wait 0.2"));
        Assert.True(Game.Shown("CompletePanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Failed_shows_its_panel_after_5s()
    {
        Game.Start(1, ("MS", 1));
        // The static flag is set directly, with no death. The fail panel shows between 4.9 s and
        // 5.1 s after that.
        gameplaymanager.missionFailedFlag = true;
        Game.Do("wait 4.9");
        Assert.False(Game.Shown("FailPanel"));
        Game.Do("wait 0.2");
        Assert.True(Game.Shown("FailPanel"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void Replaying_keeps_the_highest_mission_and_a_later_failure_is_ignored()
    {
        Game.Start(1, ("MS", 2), ("Mission", 5));
        // Finishing mission 2 would save a Mission value lower than the saved 5, so 5 is kept. The
        // failure flag is set after completion, and after 6 s only the complete panel shows.
        Kills(2, 0, 1, 2);
        gameplaymanager.missionFailedFlag = true;
        Game.Do("wait 6");
        Assert.Equal(5, PlayerPrefs.GetInt("Mission"));
        Assert.True(Game.Shown("CompletePanel"));
        Assert.False(Game.Shown("FailPanel"));
    }

    [Fact]
    public void Pause_resume_and_main_menu()
    {
        Game.Start(1, ("MS", 1));
        // Pausing prints an ad request, shows the pause panel and stops time. Resuming hides the
        // panel and sets the scale back to 1.
        Assert.Contains("Ad request: chaping", Game.Do("call GameManager OnClickPause"));
        Assert.True(Game.Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        Game.Do("call GameManager OnClickResume");
        Assert.False(Game.Shown("PausePanel"));
        Assert.Equal(1, Time.timeScale);

        // Going to the main menu from a paused game restores timeScale to 1, so the loading frames
        // can run. In the stub, LoadSceneAsync raises progress by 0.3 a frame up to 0.9 and loads
        // on the frame after that, which is why MainMenu is active after a further 0.1 s.
        Game.Do("call GameManager OnClickPause", "call GameManager OnClickMainMenu", "wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal("67", Game.Text("LoadingText"));
        Game.Do("wait 0.1");
        Assert.Equal("MainMenu", SceneManager.GetActiveScene().name);
        Assert.True(Game.Shown("MainMenu"));
    }

    [Fact]
    public void Restart_reloads_the_mission_and_next_returns_to_vehicle_selection()
    {
        Game.Start(1, ("MS", 1));
        Kills(1, 0);
        // Restart reloads the Gameplay scene within 1.6 s. The stage shown after the first kill is
        // gone again, so stage progress starts over.
        Assert.Contains("Scene loaded: Gameplay", Game.Do("call GameManager OnclickRestart", "wait 1.6"));
        Assert.True(Game.Shown("Stage1_0"));
        Assert.False(Game.Shown("Stage1_1"));

        // Next returns to vehicle selection and leaves MS at 1.
        Game.Do("call GameManager OnClickNext", "wait 1.6");
        Assert.Equal(1, PlayerPrefs.GetInt("MS"));
        Assert.True(Game.Shown("VehicalSelection"));
    }

    [Fact]
    public void Ammo_shows_the_gun_and_hides_when_dead_or_unarmed_as_set()
    {
        Game.Start(1, ("MS", 1));
        var motor = Game.Get<CharacterMotor>("Player");
        // The ammo text shows the gun's name and its 12 rounds.
        Assert.Equal("Pistol 12", Game.Text("Ammo"));
        // A dead motor hides the ammo text. An unarmed motor still shows it until HideWhenNone is
        // set to true.
        motor.IsAlive = false;
        Game.Do("wait 0.1");
        Assert.False(Game.Get<Text>("Ammo").enabled);
        motor.IsAlive = true;
        motor.IsEquipped = false;
        Game.Do("wait 0.1");
        Assert.True(Game.Get<Text>("Ammo").enabled);
        Game.Do("set Ammo GunAmmo HideWhenNone true", "wait 0.1");
        Assert.False(Game.Get<Text>("Ammo").enabled);
    }

    [Fact]
    public void Escape_frees_the_cursor_and_a_click_locks_it()
    {
        Game.Start(1, ("MS", 1));
        // The cursor is locked from the start. Escape frees it and makes it visible, and mouse
        // button 0 locks and hides it again.
        Assert.Equal(CursorLockMode.Locked, ControlFreak2.CFCursor.lockState);
        Game.Do("key Escape", "wait 0.1");
        Assert.Equal(CursorLockMode.None, ControlFreak2.CFCursor.lockState);
        Assert.True(ControlFreak2.CFCursor.visible);
        Game.Do("mouse 0", "wait 0.1");
        Assert.Equal(CursorLockMode.Locked, ControlFreak2.CFCursor.lockState);
        Assert.False(ControlFreak2.CFCursor.visible);
    }

    /// <summary>
    /// Counts each OnHit message that reaches its object, so the test can check that the projectile
    /// hit exactly once.
    /// </summary>
    class Target : MonoBehaviour
    {
        public int hits;
        void OnHit(Hit hit) => hits++;
    }

    [Fact]
    public void Projectile_flies_hits_its_target_at_its_distance_and_is_destroyed()
    {
        Game.Start(1, ("MS", 1));
        var target = new GameObject("Target", typeof(Target)).GetComponent<Target>();
        var projectile = new GameObject("Bullet", typeof(Projectile)).GetComponent<Projectile>();
        // The bullet flies along +x toward a target 5 units away. At 0.4 s it is near x = 4, which
        // means about 10 units a second, and it has not hit yet.
        projectile.Direction = new Vector3(1, 0, 0);
        projectile.Distance = 5;
        projectile.Target = target.gameObject;
        Game.Do("wait 0.4");
        Assert.Equal(0, target.hits);
        Assert.InRange(projectile.transform.position.x, 3.9f, 4.1f);
        // By 0.6 s the bullet has covered its 5 units. The target has received one hit and the
        // bullet is destroyed, so Find no longer returns it.
        Game.Do("wait 0.2");
        Assert.Equal(1, target.hits);
        Assert.False(Game.Shown("Bullet"));
    }

    [Fact]
    public void Random_audio_plays_a_clip_on_awake_and_on_play()
    {
        // The stub's AudioSource.Play prints "Sound: " followed by the clip name. One of the three
        // wind clips plays when the scene wakes and again on each Play call.
        Assert.Matches("Sound: wind[123]", Game.Start(1, ("MS", 1)));
        Assert.Matches("Sound: wind[123]", Game.Do("call Audio Play"));
    }

    [Fact]
    public void Level_reloads_after_the_player_dies()
    {
        Game.Start(1, ("MS", 1));
        // The scene has not reloaded 2.9 s after the player's death, and it reloads by 3.1 s.
        Assert.DoesNotContain("Scene loaded", Game.Do("call Player OnDead", "wait 2.9"));
        Assert.Contains("Scene loaded: Gameplay", Game.Do("wait 0.2"));
    }

    [Fact]
    public void Animation_states_tell_the_motor_when_processes_start_and_end()
    {
        Game.Start(1, ("MS", 1));
        var animator = Game.Get<Animator>("Player");
        var motor = Game.Get<CharacterMotor>("Player");
        // A normalizedTime of 0.1 is early in a state and 0.95 is near its end. Some behaviours
        // clear their flag on the IK pass only once the state is late, and others clear it on
        // exit.
        var early = new AnimatorStateInfo { normalizedTime = 0.1f };
        var late = new AnimatorStateInfo { normalizedTime = 0.95f };

        new GetHitAnimation().OnStateEnter(animator, early, 0);
        Assert.True(motor.IsGettingHit);
        new GetHitAnimation().OnStateExit(animator, early, 0);
        Assert.False(motor.IsGettingHit);

        new GrenadeAnimation().OnStateEnter(animator, early, 0);
        Assert.True(motor.internalIsGrenadeAnimation);
        new GrenadeAnimation().OnStateExit(animator, early, 0);
        Assert.False(motor.internalIsGrenadeAnimation);

        // Jump and magazine reload clear their flags on a late IK pass, while roll clears its flag
        // on exit. The magazine reload leaves IsPumping set, and only the pump reload's exit
        // clears it.
        motor.IsJumping = motor.IsRolling = motor.IsLoadingMagazine = motor.IsPumping = true;
        new JumpAnimation().OnStateIK(animator, early, 0);
        new RollAnimation().OnStateIK(animator, early, 0);
        new ReloadAnimation { Type = ReloadType.Magazine }.OnStateIK(animator, early, 0);
        Assert.True(motor.IsJumping && motor.IsRolling && motor.IsLoadingMagazine);
        new JumpAnimation().OnStateIK(animator, late, 0);
        new RollAnimation().OnStateExit(animator, early, 0);
        new ReloadAnimation { Type = ReloadType.Magazine }.OnStateIK(animator, late, 0);
        Assert.False(motor.IsJumping || motor.IsRolling || motor.IsLoadingMagazine);
        Assert.True(motor.IsPumping);
        new ReloadAnimation { Type = ReloadType.Pump }.OnStateExit(animator, early, 0);
        Assert.False(motor.IsPumping);

        // The weapon-use state sets the tool flag on entry and keeps IsUsingWeapon while the state
        // is early. A late IK pass ends the weapon use, and exit clears the tool flag.
        motor.IsUsingWeapon = true;
        var use = new WeaponUseAnimation();
        use.OnStateEnter(animator, early, 0);
        use.OnStateIK(animator, early, 0);
        Assert.True(motor.internalIsToolAnimation && motor.IsUsingWeapon);
        use.OnStateIK(animator, late, 0);
        Assert.False(motor.IsUsingWeapon);
        use.OnStateExit(animator, late, 0);
        Assert.False(motor.internalIsToolAnimation);
    }

    [Fact]
    public void Minimap_parts_give_the_radius_arrow_direction_and_marker_rect()
    {
        Game.Start(1, ("MS", 1));
        var map = new GameObject("Map", typeof(RectTransform), typeof(Image), typeof(InnerMap));
        ((RectTransform)map.transform).sizeDelta = new Vector2(200, 100);
        Assert.Equal(50, map.GetComponent<InnerMap>().getMapRadius());
        ((RectTransform)map.transform).sizeDelta = new Vector2(60, 100);
        Assert.Equal(30, map.GetComponent<InnerMap>().getMapRadius());

        var arrow = new GameObject("Arrow", typeof(RectTransform), typeof(MapArrow));
        // The arrow is parented while the map is still unrotated, so its world rotation follows
        // the map's 30 degrees. rotate then gives a world angle of 90, not 30 plus 90.
        arrow.transform.SetParent(map.transform);
        map.transform.rotation = Quaternion.Euler(0, 0, 30);
        arrow.GetComponent<MapArrow>().rotate(Quaternion.Euler(0, 0, 90));
        Assert.Equal(90, arrow.transform.rotation.eulerAngles.z, 3);

        var markers = new GameObject("Markers", typeof(RectTransform), typeof(MarkerGroup));
        // The marker group's rect is its own object's RectTransform.
        Assert.Same(markers.transform, markers.GetComponent<MarkerGroup>().MarkerGroupRect);
    }
}
