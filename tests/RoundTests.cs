/*
 * Each test builds a new Host, and so a new scene, and plays the round through it: by text
 * commands to Run, or by calling Frame, Hold and Swipe directly. It then checks the round's public
 * fields and the statics in GlovalScripts. Cast, Bite and Play build on one another: Bite casts
 * and then steps frames until the fish power slider shows, and Play steers the reel button by
 * tension for as long as the round allows.
 */
using System;
using Xunit;

// The round from the cast on, played through the host as a player plays it.
public class RoundTests
{
	/// <summary>
	/// One frame in seconds, 1/30. Hold rounds seconds × 30, so Hold(x, Frame) runs exactly one
	/// frame.
	/// </summary>
	const float Frame = 1f / Host.FramesPerSecond;
	readonly Host host = new Host();
	fishingmoveScripts round { get { return host.round; } }
	/// <summary>
	/// Build hides fish_power_slider, so this reads false until the round shows the slider.
	/// </summary>
	bool bitten { get { return round.fish_power_slider.gameObject.activeSelf; } }

	void Cast()
	{
		// 30 frames with the reel button down, then 15 frames up.
		host.Run("hold 1");
		host.Run("release 0.5");
	}

	void Bite()
	{
		Cast();
		// The countdown is rolled from 10 to 29 s and bites under 7.
		for (int i = 0; i < 25 * Host.FramesPerSecond && !bitten; i++) host.Frame();
		Assert.True(bitten);
	}

	// Reels by the tension bar, as a player does: holds up to 0.9 and lets go down to 0.8, which
	// charges the skill bar, and swipes each skill that shows. Fails if not done in the given seconds.
	void Play(Func<bool> done, float seconds, bool swipes = true)
	{
		bool held = false;
		// The loop is capped at seconds × 30 frames, e.g. 4500 for 150 s. It stops early once done
		// holds.
		for (int i = 0; i < seconds * Host.FramesPerSecond && !done(); i++)
		{
			if (swipes && round.skill_Up_Fire.activeSelf) host.Swipe("up");
			if (swipes && round.skill_Fire.activeSelf) host.Swipe("right");
			var tension = round.Danger_Bar_Slider.value;
			// Hysteresis: a held button stays held until tension reaches 0.9, and a released one
			// stays released until tension falls below 0.8. At 0.85 the button keeps its last
			// state.
			held = held ? tension < 0.9f : tension < 0.8f;
			host.Hold(held, Frame);
		}
		// Checked after the loop, so running out of time fails the test.
		Assert.True(done());
	}

	[Fact]
	public void ReleasingTheChargedButtonCasts()
	{
		// A release with no hold before it does not cast.
		host.Run("release 1");
		Assert.False(GlovalScripts.ThrowBoolFlag);
		Cast();
		Assert.True(GlovalScripts.ThrowBoolFlag);
		// Compared to three decimal places.
		Assert.Equal(-0.3f, round.transform.position.y, 3);
		Assert.False(round.throw_Slider_Obj.activeSelf);
		Assert.Equal(("sea_3", "sea_4"), (round.Center_Bttn.spriteName, round.Round_Bttn.spriteName));
	}

	[Fact]
	public void TheBiteShowsTheFishPowerAndSwapsTheRopeForTheLine()
	{
		Bite();
		Assert.InRange(round.ropeObj.GetComponent<MegaRope>().gravity.y, 2.7f, 3f);
		Assert.True(round.lineObj.activeSelf);
		Assert.False(round.ropeObj.activeSelf);
	}

	[Fact]
	public void HoldingReelsAgainstTensionAndLettingGoEasesIt()
	{
		Bite();
		host.Run("release 0.1");
		float tension = round.Danger_Bar_Slider.value, power = round.fish_power_slider.value;
		host.Run("hold 0.5");
		Assert.True(round.Danger_Bar_Slider.value > tension);
		Assert.True(round.fish_power_slider.value < power);
		Assert.True(round.watersplash1.emit);
		Assert.Contains(round.fish_Var_sprite.spriteName, new[] { "R_2", "R_3" });
		// The label shows the fish power of the frame before.
		var shown = round.fish_power_slider.value;
		host.Run("release " + Frame);
		// TrimEnd strips the label's trailing 'm' before the text is parsed. The value is compared
		// within 0.01 of the power read before that frame, times m_show_Value.
		Assert.Equal(shown * round.m_show_Value, float.Parse(round.meter_uiLabel.text.TrimEnd('m')), 0.01f);
		tension = round.Danger_Bar_Slider.value;
		power = round.fish_power_slider.value;
		host.Run("release 0.5");
		Assert.True(round.Danger_Bar_Slider.value < tension);
		Assert.True(round.fish_power_slider.value > power);
		Assert.False(round.watersplash1.emit);
		host.Run("release 1.5");
		Assert.True(round.red_Panel.activeSelf);
	}

	[Fact]
	public void HoldingTooLongSnapsTheLine()
	{
		Bite();
		host.Run("hold 3");
		Assert.True(round.faild_panel.activeSelf && round.second_bottom_Obj.activeSelf);
		Assert.True(round.ropeObj.activeSelf);
		Assert.Equal(-1f, round.ropeObj.GetComponent<MegaRope>().gravity.y);
		Assert.InRange(GlovalScripts.megaBend_Fishing_Stick_Angle, 0f, 1f);
	}

	[Fact]
	public void ASlackLineForTwoSecondsFails()
	{
		Bite();
		int slack = 0;
		for (int i = 0; i < 10 * Host.FramesPerSecond && !round.faild_panel.activeSelf; i++)
		{
			// Counts the frames that begin with tension at exactly 0.
			if (round.Danger_Bar_Slider.value == 0f) slack++;
			host.Hold(false, Frame);
		}
		Assert.True(round.faild_panel.activeSelf);
		// From 59 to 90 slack frames.
		Assert.InRange(slack, 2 * Host.FramesPerSecond - 1, 3 * Host.FramesPerSecond);
	}

	[Fact]
	public void ABeatenFishHeldInPastZ52IsCaught()
	{
		Bite();
		Play(() => round.sussece_falg, 150);
		Assert.InRange(round.Danger_Bar_Slider.value, 0.6f, 0.7f);
		host.Run("hold 5");
		Assert.True(round.show_fishing_gameObj.activeSelf && GlovalScripts.fishing_chaching_flag);
		Assert.False(round.bttn.activeSelf || round.scroll.activeSelf || round.power_Bttn.gameObject.activeSelf);
		Assert.False(round.faild_panel.activeSelf);
	}

	[Fact]
	public void TwentySecondsAfterTheBiteTheFishJumpsAndTheFireSkillShows()
	{
		// The rate at which reeling drains the fish is rolled for each round; at the faster one the
		// fish may be beaten before it jumps, and the player starts again.
		for (int tries = 0; tries < 16 && !(round.fish_fly && round.fish_power_slider.value > 0.3f); tries++)
		{
			// Runs Restart_Func by reflection. Host's Load then rebuilds the scene if the round
			// asked for the Fishing level.
			host.Run("click Restart_Func");
			Bite();
			// Swipes are off so the fire skill stays shown. The loop stops at the jump or once the
			// fish is beaten, within 21 s.
			Play(() => round.fish_fly || round.sussece_falg, 21, false);
		}
		Assert.True(round.skill_Fire.activeSelf);
		float highest = 0f;
		// Each call records the highest hook y seen so far. It turns true once fish_fly clears.
		Func<bool> landed = () => { highest = Math.Max(highest, round.transform.position.y); return !round.fish_fly; };
		Play(() => landed() || round.transform.position.y > 1f, 1, false);
		var power = round.fish_power_slider.value;
		// A left swipe drags x from 300 to 100 and a right swipe from 100 to 300. Only the right
		// one is expected to take power.
		host.Run("swipe left");
		host.Run("release " + Frame);
		Assert.Equal(power, round.fish_power_slider.value, 0.01f);
		host.Run("swipe right");
		host.Run("release " + Frame);
		Assert.Equal(power - 0.15f, round.fish_power_slider.value, 0.01f);
		Assert.True(round.camera_Jin_Falg);
		// At most 150 released frames. Each check of landed also updates highest.
		for (int i = 0; i < 5 * Host.FramesPerSecond && !landed(); i++) host.Hold(false, Frame);
		Assert.InRange(highest, 1f, 4f);
		Assert.Equal(-1f, round.transform.position.y);
		Assert.True(round.lineObj.activeSelf);
		// After the jump the fish drifts.
		var x = round.transform.position.x;
		host.Run("release 0.5");
		Assert.NotEqual(x, round.transform.position.x);
	}

	[Fact]
	public void AFullSkillBarShowsTheUpSkillAndItsSwipeTakesFishPower()
	{
		Bite();
		Assert.Contains("not shown", host.Swipe("up"));
		// With swipes off, the up skill is not used up before it is checked.
		Play(() => round.skill_Up_Fire.activeSelf, 30, false);
		Assert.Equal(1f, round.Skill_Bar_Slider.value);
		var power = round.fish_power_slider.value;
		// Drags y from 100 to 300.
		host.Run("swipe up");
		host.Run("release " + Frame);
		Assert.Equal(power - 0.3f, round.fish_power_slider.value, 0.01f);
		Assert.True(round.camera_Jin_Falg && round.skill_Drag_falg);
		host.Run("release 1");
		Assert.True(round.Skill_Bar_Slider.value < 1f);
	}
}
