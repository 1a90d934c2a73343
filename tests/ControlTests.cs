/*
 * Drives Host through its command lines and checks what the round does: the F5 window switch,
 * charging the throw bar, Stop and Resume, the tool panel, restart, the main menu and the reel
 * buttons. xUnit makes a new instance of the class for each test, so each test gets its own Host,
 * whose constructor rebuilds the scene and sets a 1280x720 window.
 */
using UnityEngine;
using Xunit;

// The scripts share static state, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The window, the charge before the cast and the buttons.
public class ControlTests
{
	readonly Host host = new Host();

	[Fact]
	public void F5SwitchesWindowAndFullScreen()
	{
		host.Run("key F5");
		// 1920x1080 is the stub's Screen.currentResolution; the second press goes back to the
		// window the constructor set.
		Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
		host.Run("key F5");
		Assert.Equal((1280, 720, false), (Screen.width, Screen.height, Screen.fullScreen));
	}

	[Fact]
	public void HoldingChargesThePowerBarAndBendsTheRod()
	{
		host.Run("hold 0.5");
		var bar = host.round.throw_Bar_Slider.value;
		// hold 0.5 runs Math.Round(0.5 * 30) = 15 frames with the button held; precision 2 asks
		// for the bar to be within about 0.005 of 0.5.
		Assert.Equal(0.5f, bar, 2);
		// At a bar of 0.5 this range is 65 to 85.
		Assert.InRange(host.round.m_show_Value, 150f * bar - 10f, 150f * bar + 10f);
		Assert.InRange(GlovalScripts.megaBend_Fishing_Stick_Angle, 10f, 50f);
		// The bar turns back at 1.
		host.Run("hold 1");
		// 30 more frames take the bar up to 1 and back down, and precision 1 accepts about 0.45 to
		// 0.55.
		Assert.Equal(0.5f, host.round.throw_Bar_Slider.value, 1);
		host.Run("release 1");
		Assert.Equal(10f, GlovalScripts.megaBend_Fishing_Stick_Angle, 0);
	}

	[Fact]
	public void StopFreezesTheRoundAndResumeUndoesIt()
	{
		var round = host.round;
		// Runs Math.Round(0.1 * 30) = 3 frames, so every behaviour has had Start called before
		// Stop_Func.
		host.Run("release 0.1");
		host.Run("click Stop_Func");
		Assert.True(GlovalScripts.g_admob_flag);
		Assert.True(round.stop_panel.activeSelf);
		Assert.False(round.Center_Bttn.gameObject.activeSelf || round.Round_Bttn.gameObject.activeSelf);
		host.Run("hold 1");
		Assert.Equal(0f, round.throw_Bar_Slider.value);
		host.Run("click Resume_Func");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(round.stop_panel.activeSelf);
		Assert.True(round.Center_Bttn.gameObject.activeSelf && round.Round_Bttn.gameObject.activeSelf);
	}

	[Fact]
	public void ToolPanelFreezesTimeUntilFishingResumes()
	{
		var round = host.round;
		host.Run("click tool_Func");
		Assert.Equal(0f, Time.timeScale);
		Assert.True(round.tool_panel.activeSelf);
		Assert.False(round.start_panel.activeSelf || round.danger_Bar_Panal.activeSelf);
		host.Run("click fishing_Func");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(round.tool_panel.activeSelf);
		Assert.True(round.start_panel.activeSelf && round.danger_Bar_Panal.activeSelf);
	}

	[Fact]
	public void RestartReloadsTheRoundUnfrozen()
	{
		var first = host.round;
		host.Run("hold 1");
		host.Run("click Stop_Func");
		// Click's Load handles the level that Restart_Func asks for and rebuilds the scene with a
		// new fishingmoveScripts.
		Assert.Contains("scene Fishing loaded", host.Run("click Restart_Func"));
		Assert.NotSame(first, host.round);
		Assert.Equal(1f, Time.timeScale);
		host.Run("release 0.1");
		Assert.Equal(0f, host.round.throw_Bar_Slider.value);
		Assert.False(GlovalScripts.ThrowBoolFlag);
	}

	[Fact]
	public void MainMenuAsksForLevelSelect()
	{
		// Level_Select is not the host's scene, so Load sets ended.
		Assert.Contains("scene Level_Select is asked for", host.Run("click Main_menu"));
		Assert.True(host.ended);
	}

	[Fact]
	public void OnlyTheBulletButtonWhileHeldChangesTheStickAngle()
	{
		// Run splits off only the first word after click, so the button name keeps its spaces;
		// Click gives it a new GameObject with a UIButton.
		host.Run("click CachButton Button - Bullet");
		host.Run("hold 0.1");
		host.Run("click CachButton Button - Reel");
		Assert.False(host.round.InGame_Stick_Angle_ChangeFalg);
		host.Run("click CachButton Button - Bullet");
		Assert.True(host.round.InGame_Stick_Angle_ChangeFalg);
	}
}
