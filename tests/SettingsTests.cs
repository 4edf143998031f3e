/*
 * Checks that Constant's setters save to the prefs file, that player level and health follow the
 * total score, and that sound depends on its flag. PlayerPrefs.Load rereads the file and drops
 * unsaved values, so each value read after it must have been saved.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SettingsTests : GameTest
	{
		[Fact]
		public void SavedSettingsSurviveAReloadOfThePrefsFile()
		{
			Constant.setSoundOnOff(0);
			Constant.setUseAccSensivity(1);
			Constant.setTouchSensivity(0);
			Constant.setAccSensivity(0.8f);
			Constant.setBestSurvivalScore(50);
			// The lower 20 does not replace 50, while kill counts add up to 5.
			Constant.setBestSurvivalScore(20);
			Constant.addKillCount(2);
			Constant.addKillCount(3);
			Constant.increasePlayTime();
			PlayerPrefs.Load();

			Assert.Equal(0, Constant.isSoundOn());
			Assert.Equal(1, Constant.isMusicOn());
			Assert.Equal(1, Constant.isUseAccSensivity());
			Assert.Equal(0.01f, Constant.getTouchSensivity());
			Assert.Equal(0.8f, Constant.getAccSensivity());
			Assert.Equal(50, Constant.getBestSurvivalScore());
			Assert.Equal(5, Constant.getKillCount());
			Assert.Equal(1, Constant.getTotalPlayTime());
			Assert.Equal(-1, Constant.getLevelStatus(7));
		}

		[Theory]
		[InlineData(999, 1, 5000)]
		[InlineData(3000, 3, 6000)]
		[InlineData(20000, 6, 7500)]
		public void PlayerLevelAndHealthFollowTheTotalScore(int score, int level, float health)
		{
			// Health rises 500 a level from 5000: level 3 gives 6000 and level 6 gives 7500.
			Constant.addPlayerTotalScore(score);
			Assert.Equal(level, Constant.getPlayerLevel());
			Start();
			Assert.Equal(health, s.player.maxHealth);
			Assert.Equal(health, s.player.health);
		}

		[Fact]
		public void SoundPlaysOnlyWhileTheSoundFlagIsOn()
		{
			Start();
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			Console.SetOut(output);
			SoundManager.instance.PlaySound(new AudioClip("ak"));
			Constant.setSoundOnOff(0);
			SoundManager.instance.PlaySound(new AudioClip("pistol"));
			// Console output is restored before asserting; trimming drops the carriage return of
			// Windows line ends.
			Console.SetOut(console);
			Assert.Equal(new[] { "sound: ak" }, output.ToString().Split('\n').Select(l => l.Trim()).Where(l => l != "").ToArray());
		}
	}
}
