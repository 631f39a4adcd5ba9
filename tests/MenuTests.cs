/*
 * Drives the main menu scenes through scripted clicks and checks the results in PlayerPrefs, the
 * audio listener, the active scene and the static unlock, money and level systems. Commands go
 * through Do, and the tests then read objects, texts and interactable flags by name. Where a
 * setting must survive a new run, the test calls Restart and reads the value back only after it.
 * Two local helpers look up any object by name in Engine.Objects and give the active scene's build
 * index.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>The main menu, its options, the reset and cheat buttons, and the shop.</summary>
    public class MenuTests : Game
    {
        /// <summary>
        /// First throws when no object has the name, unlike Obj, whose result the tests compare
        /// with null.
        /// </summary>
        static GameObject Anywhere(string name) => Engine.Objects.First(o => o.name == name);
        /// <summary>
        /// Build index, not name, so the checks compare numbers such as 14 after picking the
        /// elementary easy stage.
        /// </summary>
        static int Scene() => SceneManager.GetActiveScene().buildIndex;

        [Fact]
        public void Start_at_the_main_menu()
        {
            // Before any click the first-time panel is up, and the defaults read Equip 9 and
            // AudioToggle 1 at full volume.
            Assert.NotNull(Obj("FirstTime"));
            Assert.Equal((9, 1), (PlayerPrefs.GetInt("Equip"), PlayerPrefs.GetInt("AudioToggle")));
            Assert.Equal(1, AudioListener.volume);
            // No item model is active until one is equipped.
            Assert.DoesNotContain(Engine.Objects, o => o.name.StartsWith("item ") && o.activeInHierarchy);
            // Dismisses the first-time panel, mutes sound in the options, equips item 4 on the
            // shop's character page, then returns to the menu.
            Do("click togglefirsttime", "click Toggleoption", "click Sounds1", "click ToggleShop", "click Character", "click equip 4", "click main");
            Assert.Equal("Mainmenu", SceneManager.GetActiveScene().name);
            // Exactly one Soundsa object exists after returning to the menu.
            Assert.Single(Engine.Objects, o => o.name == "Soundsa");

            // After Restart the first-time panel stays gone, the mute holds and item 4 is the only
            // active item, so all three persisted.
            Restart();
            Assert.Null(Obj("FirstTime"));
            Assert.Equal(0, AudioListener.volume);
            Assert.False(Anywhere("Sounds1").GetComponent<Toggle>().isOn);
            Assert.Equal(new[] { "item 4" }, Engine.Objects.Where(o => o.name.StartsWith("item ") && o.activeInHierarchy).Select(o => o.name));
            // The equipped item and the money system are also present in a level scene.
            Do("scene EE");
            Assert.NotNull(Obj("MoneySystem"));
            Assert.NotNull(Obj("item 4"));
        }

        [Fact]
        public void Choose_a_stage_and_difficulty()
        {
            // HighSchool starts locked, so its difficulty buttons do not exist yet and Do reports
            // the missing button.
            Do("click togglefirsttime", "click Enterframe");
            Assert.False(Interactable("HighSchool"));
            Assert.Contains("There is no button HAverage", Do("click HAverage"));
            // Inside elementary only Easy is open at first, and choosing it loads index 14 and
            // records ElemEasy as 1.
            Do("click elem");
            Assert.True(Interactable("EEasy"));
            Assert.Contains("EAverage is not interactable", Do("click EAverage"));
            Do("click EEasy");
            Assert.Equal((14, 1), (Scene(), PlayerPrefs.GetInt("ElemEasy")));

            // Unlocks are set straight on UnlockSystem; the frame, the scene reload and
            // re-entering the stage panel let the menu read them again.
            UnlockSystem.UnlockEA(1);
            UnlockSystem.UnlockHE(1);
            UnlockSystem.UnlockHA(1);
            Do("frames 1", "scene Mainmenu", "click Enterframe");
            Assert.True(Interactable("HighSchool"));
            Assert.False(Anywhere("Locks 0").GetComponent<Image>().enabled);
            // College stays locked because no college difficulty was unlocked.
            Assert.False(Interactable("College"));
            Do("click HighSchool");
            Assert.False(Interactable("HHard"));
            Do("click HAverage");
            // HAverage loads index 11 and EAverage loads index 8.
            Assert.Equal(11, Scene());
            Do("scene Mainmenu", "click Enterframe", "click elem", "click EAverage");
            Assert.Equal(8, Scene());
        }

        [Fact]
        public void Options()
        {
            // Each Sounds1 click flips both the listener volume and AudioToggle, going 1 to 0 and
            // back.
            Do("click togglefirsttime", "click Toggleoption", "click Sounds1");
            Assert.Equal((0f, 0), (AudioListener.volume, PlayerPrefs.GetInt("AudioToggle")));
            Do("click Sounds1");
            Assert.Equal((1f, 1), (AudioListener.volume, PlayerPrefs.GetInt("AudioToggle")));
            // While credits are open DeleteAll cannot be clicked; a second Togglecredits closes
            // them and the option panel is interactable again.
            Do("click Togglecredits");
            Assert.Contains("DeleteAll is not interactable", Do("click DeleteAll"));
            Do("click Togglecredits");
            Assert.Null(Obj("Credits"));
            Assert.True(Obj("OptionPanel").GetComponent<CanvasGroup>().interactable);
            Do("click Togglehelp");
            Assert.Equal(15, Scene());
            Do("scene Mainmenu", "click Toggleoption");
            // Quit shows up only as the message "The game has ended" in Do's output.
            Assert.Contains("The game has ended", Do("click Quit"));
        }

        [Fact]
        public void Reset_progress_and_cheat_mode()
        {
            // Cheat mode is turned on before entering the stages, so all three high school
            // difficulties are open.
            Do("click togglefirsttime", "click Toggleoption", "click CheatMode", "click Enterframe", "click HighSchool");
            Assert.True(Interactable("HEasy") && Interactable("HAverage") && Interactable("HHard"));
            Do("click high", "click ToggleShop");
            Assert.Equal("99999", Text("Money"));
            // After 30 frames all eight non-default unlocks read 1, each read by reflection on its
            // Get method. Money is 99999, level 16 and exp 600.
            Do("frames 30");
            Assert.All(new[] { "EA", "EH", "HE", "HA", "HH", "CE", "CA", "CH" }, l => Assert.Equal(1, (int)typeof(UnlockSystem).GetMethod("Get" + l).Invoke(null, null)));
            Assert.Equal(99999, MoneySystem.GetMoney());
            Assert.Equal((16, 600), (LevelSystem.GetCurrentLevel(), LevelSystem.GetCurrentExp()));
            Do("click main", "click Enterframe", "click College");
            Assert.True(Interactable("CHard"));
            // Moving back and forth between the stage panels must log no Error.
            Assert.DoesNotContain("Error", Do("click college", "click elem", "click elem", "click HighSchool", "click high", "click Enterframe"));

            // Equipment 3 is unlocked here so the reset can be seen to clear it.
            UnlockSystem.UnlockEquipment(3);
            // Two frames after DeleteAll the game is back at index 0, with only EE unlocked,
            // equipment 3 cleared, zero money, level and exp, and max exp 150.
            Do("scene Mainmenu", "click Toggleoption", "click DeleteAll", "frames 2");
            Assert.Equal(0, Scene());
            Assert.Equal((1, 0, 0), (UnlockSystem.GetEE(), UnlockSystem.GetEA(), UnlockSystem.equipstatus(3)));
            Assert.Equal((0, 0, 0, 150), (MoneySystem.GetMoney(), LevelSystem.GetCurrentLevel(), LevelSystem.GetCurrentExp(), LevelSystem.GetMaxExp()));
            Assert.NotNull(Obj("FirstTime"));
            Assert.Equal(9, PlayerPrefs.GetInt("Equip"));
            // The shop then shows 0 money, so the cheat values did not come back.
            Do("click togglefirsttime", "click ToggleShop", "frames 2");
            Assert.Equal(("0", 0, 0, 0), (Text("Money"), MoneySystem.GetMoney(), LevelSystem.GetCurrentLevel(), LevelSystem.GetCurrentExp()));
        }

        [Fact]
        public void Shop()
        {
            Do("click togglefirsttime", "click ToggleShop");
            Assert.Equal("Shop", SceneManager.GetActiveScene().name);
            // With no coins or exp the power-ups are locked.
            Assert.False(Interactable("Powerup1"));
            Assert.Contains("Powerup3 is not interactable", Do("click Powerup3"));
            // 1000 coins and 15000 exp unlock all three power-ups within 20 frames and remove
            // LocksP 2.
            MoneySystem.AddMoney(1000);
            LevelSystem.AddCurrentExp(15000);
            Do("frames 20");
            Assert.True(Interactable("Powerup1") && Interactable("Powerup2") && Interactable("Powerup3"));
            Assert.Null(Obj("LocksP 2"));
            // Powerup1 and Powerup3 spend the whole 1000 and add 5 time and 5 skip.
            Do("click Powerup1", "click Powerup3");
            Assert.Equal((5, 5, 0), (MoneySystem.GetTime(), MoneySystem.GetSkip(), MoneySystem.GetMoney()));
            Assert.Equal(("5", "5", "0"), (Text("TIMET"), Text("SKIPT"), Text("Money")));
            // Powerup2 with no coins raises Notifa2 and leaves half at 0.
            Do("click Powerup2");
            Assert.NotNull(Obj("Notifa2"));
            Assert.Equal(0, MoneySystem.GetHalf());
            // Banana pack 2 succeeds and brings money to 2500; pack 3 fails, its notification text
            // ends in a space, and money stays 2500.
            Do("click getBananas", "click BuyBanana 2");
            Assert.Equal(("Purchase Successful", 2500), (Text("Notification"), MoneySystem.GetMoney()));
            Do("click CloseNotif", "click BuyBanana 3");
            Assert.Equal(("Purchase Failed ", 2500), (Text("Notification"), MoneySystem.GetMoney()));

            Do("click CloseNotif", "click Character");
            Assert.True(Interactable("buyequip 5"));
            Assert.False(Interactable("buyequip 6"));
            // Buying equipment 5 and 4 leaves 800 coins and both owned; a frame later the buy
            // button for 5 is gone.
            Do("click buyequip 5", "click CloseNotif", "click buyequip 4", "frames 1");
            Assert.Equal((1, 1, 800), (UnlockSystem.equipstatus(5), UnlockSystem.equipstatus(4), MoneySystem.GetMoney()));
            Assert.Null(Obj("buyequip 5"));
            // After equipment 0 and 2, a notification is up and money is down to 300.
            Do("click CloseNotif", "click buyequip 0", "click CloseNotif", "click buyequip 2");
            Assert.NotNull(Obj("Notifa2"));
            Assert.Equal(300, MoneySystem.GetMoney());
            // Equip 5 is stored in PlayerPrefs, appears on the menu, and is the only active item
            // in scene CA.
            Do("click CloseNotif", "click equip 5");
            Assert.Equal(5, PlayerPrefs.GetInt("Equip"));
            Do("click main", "frames 1");
            Assert.NotNull(Obj("item 5"));
            Do("scene CA");
            Assert.Equal(new[] { "item 5" }, Engine.Objects.Where(o => o.name.StartsWith("item ") && o.activeInHierarchy).Select(o => o.name));
        }

        [Fact]
        public void Progress_is_kept_between_runs()
        {
            Do("scene EE");
            // The right answer in EE gives the 10 coins seen after Restart.
            Do("click " + Right(), "frames 2");
            MoneySystem.AddSkip(2);
            // With the right answer's exp these 150 make 170, which the level-up rule in RuleTests
            // turns into level 1, exp 20 and max 250.
            LevelSystem.AddCurrentExp(150);
            UnlockSystem.UnlockCA(1);
            UnlockSystem.UnlockEquipment(4);
            Do("frames 2");
            // Every value asserted below was set before Restart, so each one was persisted.
            Restart();
            Do("frames 1");
            Assert.Equal((10, 2, 1, 20, 250), (MoneySystem.GetMoney(), MoneySystem.GetSkip(), LevelSystem.GetCurrentLevel(), LevelSystem.GetCurrentExp(), LevelSystem.GetMaxExp()));
            Assert.Equal((1, 1), (UnlockSystem.GetCA(), UnlockSystem.equipstatus(4)));
        }
    }
}
