/*
 * Sends click, touch, key and pref commands to the menu buttons, arrows, flags and stage buttons,
 * then checks the levels loaded, prefs, textures and printed lines. Run rebuilds the scene and
 * clears the prefs, so each Run starts from the default prefs.
 */
using UnityEngine;
using Xunit;
using static Start;

public class MenuTests {
	[Fact]
	public void MenuButtonsLoadTheirLevels() {
		// Each click gets its own frame, so the loads print in command order.
		var printed = Run("click Play\nclick select_gamemode\nclick Back\nclick play_double_player");
		Assert.Equal(new[] { "Select_scene", "Select_player_mode", "MAIN_menu", "GamePlay 1" }, Lines(printed, "level loaded: "));
		Assert.True(Object("loading").activeSelf);
		Assert.Equal(2, Lines(printed, "ad: AdMob interstitial").Length);
		Assert.Equal(0, PlayerPrefs.GetInt("banner"));
		Assert.Equal(Status.Double_player, set_socre.play_status);
	}

	[Fact]
	public void ChildWindowsStopTheHover() {
		// Credit keeps its pressed texture after its window opens, while Score, clicked with a
		// window already up, stays normal.
		Run("click RateUs\nclick Credit\nclick Score");
		Assert.Equal("normal", Texture("RateUs"));
		Assert.Equal("pressed", Texture("Credit"));
		Assert.Equal("normal", Texture("Score"));
		Assert.True(Object("credit").activeSelf && Object("score").activeSelf && menubtns.is_child_window_show);
		// The same Credit click on Android leaves the button normal.
		Run("click Credit", RuntimePlatform.Android);
		Assert.Equal("normal", Texture("Credit"));
	}

	[Fact]
	public void TouchPlaysTheClickOnlyWithSound() {
		Assert.Single(Lines(Run("pref sound 1\ntouch RateUs"), "sound: click"));
		Assert.Equal("normal", Texture("RateUs"));
		// This Run has no sound pref, and GetInt gives 0 for a missing key, so no click sound
		// plays.
		Assert.Empty(Lines(Run("touch RateUs"), "sound: click"));
	}

	[Fact]
	public void StoreLinksOpenTheirPages() {
		// MoreGames opens the developer page first, then RateUs opens the game's page.
		var urls = Lines(Run("click MoreGames\nclick RateUs"), "open URL: ");
		Assert.Equal(2, urls.Length);
		Assert.Contains("store/apps/developer?id=", urls[0]);
		Assert.Contains("store/apps/details?id=com.example.bowlinggame", urls[1]);
	}

	[Fact]
	public void EscapeTogglesTheQuitDialog() {
		// No closes, Escape shows and hides, Yes quits and no command is read after it; a release on
		// Yes while hidden does nothing.
		var printed = Run("release 250 150\nkey escape\nshow\nrelease 500 150\nkey escape\nkey escape\nkey escape\nrelease 250 150\nshow");
		// Only the first show is read, because Yes quits before the last one.
		Assert.Equal(new[] { "quitmenu" }, Lines(printed, "on screen: "));
		Assert.Equal(3, Lines(printed, "Quit Escap").Length);
		Assert.Single(Lines(printed, "quit"));
		Assert.True(Application.quitting);
	}

	[Fact]
	public void MusicFollowsTheSoundPref() {
		// One frame is enough for the music script's Start to begin playing.
		Run("pref sound 1\nwait 0.02");
		var music = Script<AudioSource>("music");
		Assert.True(music.isPlaying);
		PlayerPrefs.SetInt("sound", 0);
		// music_off is called directly, outside any frame.
		Script<musicplay>("music").music_off();
		Assert.False(music.isPlaying);
		// The rebuild clears the sound pref, so the new music source stays silent.
		Run("wait 0.02");
		Assert.False(Script<AudioSource>("music").isPlaying);
	}

	[Fact]
	public void ArrowsStepThroughScenesAndStopAtTheEnds() {
		// At scene 2 Next goes no further; three Backs reach scene 0 and stop there.
		Run("pref evirnment 2\nclick arrow Next");
		Assert.Equal("scene2", Texture("scene"));
		Assert.Equal(2, arrow.level_no);
		Play("click arrow Back\nclick arrow Back\nclick arrow Back");
		Assert.Equal("scene0", Texture("scene"));
		Assert.Equal(0, arrow.level_no);
		Assert.Equal(0, PlayerPrefs.GetInt("evirnment"));
	}

	[Fact]
	public void OnAPhoneArrowsStepByTouchOnly() {
		// On Android the touch steps to 1 and the click does nothing, so one click sound plays.
		var printed = Run("pref sound 1\ntouch arrow Next\nclick arrow Next", RuntimePlatform.Android);
		Assert.Equal(1, PlayerPrefs.GetInt("evirnment"));
		Assert.Single(Lines(printed, "sound: click"));
		Assert.Equal("normal", Texture("arrow Next"));
	}

	[Fact]
	public void FlagButtonSkipsTheOpponentsFlag() {
		// From the default prefs the player's flag moves past 1, the opponent's, to 2, with one
		// swipe sound and one click sound.
		var printed = Run("pref sound 1\nclick p_up\nwait 0.1");
		Assert.Equal(2, PlayerPrefs.GetInt("playerteam"));
		Assert.Equal(1, PlayerPrefs.GetInt("oppentsteam"));
		Assert.Equal("flag2", Texture("player"));
		Assert.Equal(new[] { "player_out on player", "player_in on player" }, Lines(printed, "animation: "));
		Assert.Single(Lines(printed, "sound: swipe"));
		Assert.Single(Lines(printed, "sound: click"));
	}

	[Fact]
	public void FlagsStopAtTheEndsAndIgnorePressesWhileAnimating() {
		// Presses sent while a flag animates are ignored, and moves stop at the ends of the six
		// flags.
		Run("pref playerteam 4\npref oppentsteam 5\nclick p_up\nclick op_down\nclick op_down\nwait 0.1\nclick p_down\nclick p_down");
		Assert.Equal(2, PlayerPrefs.GetInt("playerteam"));
		Assert.Equal(3, PlayerPrefs.GetInt("oppentsteam"));
		Run("pref playerteam 5\npref oppentsteam 0\nclick p_up\nclick op_down\nwait 0.1\nclick op_up\nwait 0.1\nclick p_down");
		Assert.Equal(4, PlayerPrefs.GetInt("playerteam"));
		Assert.Equal(1, PlayerPrefs.GetInt("oppentsteam"));
	}

	[Fact]
	public void LevelButtonsStepBetweenOneAndThreeAndPlay() {
		// The steps keep the level within 1 to 3 and leave it at 2, which Play saves to the level
		// pref before loading GamePlay.
		Run("touch stage prv\ntouch stage next\ntouch stage next\ntouch stage next\ntouch stage prv\ntouch stage Play");
		Assert.Equal(2, Gallery.currentLevel);
		Assert.Equal(-1, Object("gallery").transform.position.x);
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Assert.Equal("GamePlay", Application.loadedLevelName);
	}
}
