/*
 * Checks the level-select tiles, the help dialog, the language popup and the hit label against
 * levels and settings saved before Start. A level status of -1 means locked, and 0 to 3 give the
 * stars a tile shows.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	// Level select, help dialog, language popup and the hit label.
	public class ScreenTests : GameTest
	{
		/// <summary>
		/// Counts the active star objects of one tile.
		/// </summary>
		static int Stars(LevelScript t) => new[] { t.star1, t.star2, t.star3 }.Count(star => star.activeSelf);

		[Fact]
		public void TilesShowLocksStarsAndTheFirstLevelUnlocksItself()
		{
			Constant.setLevelStatus(2, 3);
			Constant.setLevelStatus(3, 1);
			Constant.setLevelStatus(5, 2);
			Start();
			LevelScript[] t = s.tiles;

			// Level 1 had no saved status and is stored as 0, unlocked, on Start; level 4, never
			// saved, stays locked with its button disabled.
			Assert.Equal(0, Constant.getLevelStatus(1));
			Assert.False(t[0].imgLock.activeSelf);
			Assert.True(t[0].imgBorder.activeSelf);
			Assert.Equal(new[] { 0, 3, 1, 0, 2 }, t.Select(Stars).ToArray());
			Assert.True(t[3].imgLock.activeSelf);
			Assert.False(t[3].GetComponent<UIButton>().enabled);
			Assert.True(t[4].GetComponent<UIButton>().enabled);
		}

		[Fact]
		public void SelectingStoresTheLevelCodeAndLeavesOneBorder()
		{
			// With section 1 saved, tile index 1 stands for level 7 and tile 3 for level 9, which
			// stays locked, so selecting it changes neither the stored level nor its border.
			Constant.setLastSelectedSection(1);
			Constant.setLevelStatus(7, 2);
			Constant.setLevelStatus(8, 0);
			Start();
			LevelScript[] t = s.tiles;
			Assert.True(t[0].imgLock.activeSelf);

			t[2].setSelected();
			t[1].setSelected();
			Assert.Equal(7, LevelSelectScript.selectedLevel);
			Assert.Equal(new[] { 1 }, Enumerable.Range(0, 5).Where(i => t[i].imgBorder.activeSelf));

			t[3].setSelected();
			Assert.Equal(7, LevelSelectScript.selectedLevel);
			Assert.False(t[3].imgBorder.activeSelf);
		}

		[Fact]
		public void HelpDialogShowsTwoPagesThenCloses()
		{
			Start();
			Assert.True(s.dialog.help1.activeSelf);
			Do("help");
			Assert.True(s.dialog.help2.activeSelf);
			Assert.False(s.dialog.help1.activeSelf);
			Do("help");
			Assert.False(s.dialog.gameObject.activeSelf);
			Assert.True(s.dialog.help1.activeSelf);
			// Once closed, the dialog answers further help lines with a message.
			Assert.Equal("the help dialog is closed", Example.Program.Handle(s, "help"));
		}

		[Fact]
		public void LanguagePopupListsKnownLanguagesAndAChoiceSetsTheLanguage()
		{
			Start();
			Assert.Equal(Localization.knownLanguages, s.languages.items);
			Assert.Equal("English", s.languages.value);
			Do("language French");
			Assert.Equal("French", Localization.language);

			s = Example.Scene.Build();
			// knownLanguages is cleared after Build but before the first frame, and the popup then
			// keeps only the item added by hand.
			Localization.knownLanguages = null;
			s.languages.items.Add("Latin");
			StandIn.Host.Frame();
			Assert.Equal(new[] { "Latin" }, s.languages.items);
			s.languages.value = "Latin";
			Assert.Equal("Latin", Localization.language);
		}

		[Fact]
		public void HitLabelPopsThenFadesAndHideRewindsIt()
		{
			Start();
			TweenAlpha alpha = s.shootText.GetComponent<TweenAlpha>();
			s.shootText.show();
			StandIn.Host.Frame();
			Assert.Equal(1f, alpha.value);
			Assert.True(s.shootText.transform.localScale.x > 1);
			StandIn.Host.Run(1.1f);
			Assert.Equal(0f, alpha.value);

			s.shootText.hide();
			Assert.False(s.shootText.GetComponent<TweenScale>().enabled);
			Assert.Equal(1f, s.shootText.transform.localScale.x);
		}
	}
}
