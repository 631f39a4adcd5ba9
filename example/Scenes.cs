/*
 * Registers every scene of the game with the engine under a name and build index, together with a
 * delegate that builds its objects. Each delegate follows the same order: it makes a new Builder,
 * creates objects and components with their Inspector values, and wires buttons to script methods
 * through Call. It ends with Fill, so any serialized reference still null gets a blank object.
 * Level and Older take the per-mode script types as arguments, so many scenes share one layout. A
 * null type adds nothing, because Builder.Add(Type, ...) returns null for it.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Example.Builder;

namespace Example
{
    /// <summary>
    /// The scene table: for each scene of the game, the objects the scripts find by name, their
    /// components, parents and first active state, the buttons and their handlers, and the
    /// Inspector values. Build indexes are those that Mainmenu and the end screens load.
    /// </summary>
    public static class Scenes
    {
        public static void Register()
        {
            Engine.RegisterScene("Mainmenu", 0, Mainmenu);
            Engine.RegisterScene("Shop", 1, Shop);
            Level("EE", 2, typeof(GMEE), typeof(TimerEE), typeof(SlowdownEE), typeof(HitEE), typeof(MoneyHandlingEE), typeof(ENDEE));
            // EA has no hit script, so its head gets no component, and Monkey skips the null part.
            Level("EA", 8, typeof(GMEA), typeof(TimerEA), typeof(SlowdownEA), null, typeof(MoneyHandlingEA), typeof(ENDEA));
            Level("EH", 9, typeof(GMEH), typeof(TimerEH), typeof(SlowdownEH), typeof(HitEH), typeof(MoneyHandlingEH), typeof(ENDEH));
            Level("HE", 3, typeof(GMHE), typeof(TimerHE), typeof(SlowdownHE), typeof(HitHE), typeof(MoneyHandlingHE), typeof(ENDHE));
            Level("HA", 11, typeof(GMHA), typeof(TimerHA), typeof(SlowdownHA), typeof(HitHA), typeof(MoneyHandlingHA), typeof(ENDHA));
            Level("HH", 12, typeof(GMHH), typeof(TimerHH), typeof(SlowdownHH), typeof(HitHH), typeof(MoneyHandlingHH), typeof(ENDHH));
            Level("CE", 4, typeof(GMCE), typeof(TimerCE), typeof(SlowdownCE), typeof(HitCE), typeof(MoneyHandlingCE), typeof(ENDCE));
            Level("CA", 5, typeof(GMCA), typeof(TimerCA), typeof(SlowdownCA), typeof(HitCA), typeof(MoneyHandlingCA), typeof(ENDCA));
            Level("CH", 6, typeof(GMCH), typeof(TimerCH), typeof(SlowdownCH), typeof(HitCH), typeof(MoneyHandlingCH), typeof(ENDCH));
            // Reuses EE's scripts under another name and index and adds the older power-ups
            // through the last argument.
            Level("EE old", 18, typeof(GMEE), typeof(TimerEE), typeof(SlowdownEE), typeof(HitEE), typeof(MoneyHandlingEE), typeof(ENDEE), OlderPowerUps);
            // The name contains a slash, so this scene is loaded with `scene New Folder/monkey` or
            // `scene 10`. Its slowdown type is null, so the monkey gets no slowdown script.
            Older("New Folder/monkey", 10, typeof(GM), typeof(END), null);
            Older("Elementary semi", 13, typeof(GMElem), typeof(Endm), typeof(Slowdowne));
            Older("High", 16, typeof(GMHigh), typeof(Endh), typeof(Slowdownh));
            Engine.RegisterScene("Quiz", 17, Quiz);
        }

        static void Mainmenu()
        {
            // A fresh Builder per load keeps its list of made objects to this scene, so Fill and
            // Blank look only at this scene's objects.
            var s = new Builder();
            s.Add<MoneySystem>(s.Obj("MoneySystem"), ("saveInterval", 0f));
            s.Add<LevelSystem>(s.Obj("LevelSystem"), ("saveInterval", 0f));
            s.Add<UnlockSystem>(s.Obj("UnlockSystem"), ("saveInterval", 0f));
            s.Add<NotificationSystem>(s.Obj("NotificationSystem"));
            s.Add<SimpleGesture>(s.Obj("SimpleGesture"));
            GameObject canvas = s.Obj("Menu");
            GameObject select = s.Obj("SelectLevel", canvas, false), options = s.Obj("OptionPanel", canvas, false);
            GameObject elementary = s.Obj("Elementaryinner", canvas, false), high = s.Obj("HighSchoolinner", canvas, false);
            GameObject college = s.Obj("Collegeinner", canvas, false), credits = s.Obj("Credits", canvas, false);
            GameObject first = s.Obj("FirstTime", canvas, false);
            // The field names differ from the object names: ui is OptionPanel, ui2 is FirstTime
            // and ui3 is Credits.
            Mainmenu menu = s.Add<Mainmenu>(canvas, ("ui", options), ("ui2", first), ("ui3", credits), ("SelectLevel", select),
                ("Elementaryinner", elementary), ("HighSchoolinner", high), ("Collegeinner", college),
                ("item", Items(s, canvas)));
            // Lock i is made under lockParents[i], so locks 0–1 sit on SelectLevel, 2–4 on
            // college, 5–7 on high school and 8–9 on elementary. Reordering this array changes
            // which panel holds which lock.
            GameObject[] lockParents = { select, select, college, college, college, high, high, high, elementary, elementary };
            Set(menu, "Locks", lockParents.Select((p, i) => s.Image("Locks " + i, p)).ToArray());
            // This group lets Host.Click block every option button at once when its interactable
            // is turned off.
            s.Add<CanvasGroup>(options);
            // Call looks up public methods by name, so each button name here must match a public
            // Mainmenu method. A missing one fails only when clicked, and Host logs the error.
            foreach (string name in new[] { "Enterframe", "Toggleoption", "ToggleShop", "collasd" }) s.Button(name, canvas, Call(menu, name));
            s.Button("elem", select, Call(menu, "elem"));
            // HighSchool and College start locked, and their handlers are named "high" and
            // "college", not after the buttons.
            s.Button("HighSchool", select, Call(menu, "high"), true);
            s.Button("College", select, Call(menu, "college"), true);
            // For each inner panel, Easy, Average and Hard buttons are made. With code "E" and
            // kind "Easy", the button is "EEasy" and calls "Elementaryeasy". All three start
            // locked. The last button is named after the handler that returns to the level select.
            foreach (var (panel, back, codes, stage) in new[] { (elementary, "elem", "E", "Elementary"), (high, "high", "H", "HighSchool"), (college, "college", "C", "college") })
            {
                string[] kinds = { "Easy", "Average", "Hard" };
                for (int i = 0; i < 3; i++) s.Button(codes + kinds[i], panel, Call(menu, stage + kinds[i].ToLower()), true);
                s.Button(back, panel, Call(menu, back));
            }
            // A Toggle is a Selectable with its own onClick, so a click flips isOn and then calls
            // togglesounds.
            Toggle sound = s.Add<Toggle>(s.Obj("Sounds1", options));
            sound.onClick = Call(menu, "togglesounds");
            Set(menu, "Sounds1", sound);
            // "Togglecredits" also exists on the Credits panel; a click reaches whichever one is
            // active and clickable first.
            foreach (string name in new[] { "Togglecredits", "Togglehelp", "DeleteAll", "CheatMode", "Quit" }) s.Button(name, options, Call(menu, name));
            s.Text("CreditsText", credits, "A maths runner: answer the questions before the dart does.");
            s.Button("Togglecredits", credits, Call(menu, "Togglecredits"));
            s.Text("Welcome", first, "Welcome! Run, collect bananas and answer the questions.");
            s.Button("togglefirsttime", first, Call(menu, "togglefirsttime"));
            // Comes last so every object above exists; only fields still null are filled.
            s.Fill();
        }

        /// <summary>
        /// Ten inactive images named "item 0" to "item 9", handed back as their objects.
        /// </summary>
        static GameObject[] Items(Builder s, GameObject parent) => s.Many<Image>("item", parent, false).Select(i => i.gameObject).ToArray();

        static void Shop()
        {
            var s = new Builder();
            GameObject canvas = s.Obj("ShopCanvas");
            GameObject ch = s.Obj("Character", canvas, false), cu = s.Obj("Currency", canvas, false), pp = s.Obj("Powerups", canvas, false);
            // Two notice panels, both inactive at first. Each gets its own CloseNotif button, and
            // a click finds only the one whose panel is shown.
            GameObject notice = s.Obj("Notifa", canvas, false), short_ = s.Obj("Notifa2", canvas, false);
            Shop shop = s.Add<Shop>(canvas, ("ch", ch), ("cu", cu), ("pp", pp), ("Notifa", notice), ("Notifa2", short_));
            // The three power-up buttons start locked and are stored in the Shop fields Addtime,
            // Half and Skip.
            Set(shop, "Addtime", s.Button("Powerup1", canvas, Call(shop, "buytime"), true));
            Set(shop, "Half", s.Button("Powerup2", canvas, Call(shop, "buyhalf"), true));
            Set(shop, "Skip", s.Button("Powerup3", canvas, Call(shop, "buyskip"), true));
            Set(shop, "LocksP", s.Many<Image>("LocksP", canvas));
            // Under names each blank after its field. A GameObject field gets an inactive object;
            // any other field type gets an object carrying that component.
            s.Under(canvas, shop, "Money", "SKIPT", "HALFT", "TIMET");
            // The index goes to the handler as its argument, so `click buyequip 3` calls
            // buyequip(3). The buy buttons start locked; the equip buttons below do not.
            Set(shop, "BuyEquip", Enumerable.Range(0, 10).Select(i => s.Button("buyequip " + i, ch, Call(shop, "buyequip", i), true)).ToArray());
            Set(shop, "Equip", Enumerable.Range(0, 10).Select(i => s.Button("equip " + i, ch, Call(shop, "equip", i))).ToArray());
            Set(shop, "LocksC", s.Many<Image>("LocksC", ch));
            Set(shop, "EQUIPPED", s.Many<Image>("EQUIPPED", ch, false));
            // Each banana pack button passes its index 0 to 3 to BuyBanana.
            for (int i = 0; i < 4; i++) s.Button("BuyBanana " + i, cu, Call(shop, "BuyBanana", i));
            foreach (string name in new[] { "Character", "Currency", "Powerup", "addexp", "main" }) s.Button(name, canvas, Call(shop, name));
            s.Under(notice, shop, "Notification");
            s.Button("CloseNotif", notice, Call(shop, "CloseNotif"));
            s.Text("NotEnough", short_, "Not enough bananas!");
            s.Button("CloseNotif", short_, Call(shop, "CloseNotif"));
            s.Button("getBananas", short_, Call(shop, "getBananas"));
            s.Fill();
        }

        /// <summary>A level: _GM holds the question, countdown, power-ups and end screen; the monkey runs into triggers and obstacles.</summary>
        static void Level(string name, int index, Type gmType, Type timerType, Type slowType, Type hitType, Type moneyType, Type endType, Action<Builder> more = null) =>
            Engine.RegisterScene(name, index, () =>
            {
                var s = new Builder();
                GameObject gmObject = s.Obj("_GM");
                // ENDEA finds "_GM" by name and reads GMEA and MoneyHandlingEA from it. The mode's
                // GM, money and end scripts must therefore share this one object and its name.
                Component gm = s.Add(gmType, gmObject);
                s.Add(timerType, gmObject);
                Component money = s.Add(moneyType, gmObject), end = s.Add(endType, gmObject);
                TimeManager time = s.Add<TimeManager>(gmObject, ("slowdownFactor", 0.5f), ("slowdownLength", 2f));
                // The monkey is made before the spawner because the spawner lives on it. ENDEA
                // reaches RandomObjectGenerator through the object named "monkey".
                GameObject monkey = Monkey(s, slowType, hitType);
                RandomObjectGenerator spawner = s.Add<RandomObjectGenerator>(monkey, ("Clone", s.Obj("Clone").transform));
                // Each obstacle is a blank prefab outside the scene, found by the spawner's field
                // of the same name.
                foreach (string prefab in new[] { "cube", "tree", "rock", "trunk" }) Set(spawner, prefab, s.Prefab(prefab));
                GameObject banana = Banana(s);
                Set(spawner, "banana", banana);
                // banana and banana2 share one prefab. bananaclone is an instantiated copy at z
                // -16.82, the monkey's lane.
                Set(spawner, "banana2", banana);
                Set(spawner, "bananaclone", UnityEngine.Object.Instantiate(banana, new Vector3(25, -7.25f, -16.82f), Quaternion.identity));
                s.Add<MonkeyAnimationController>(monkey);
                var fire = s.Add<Press_Space_to_Fire>(s.Obj("Shooter"), ("Bullet", s.Prefab("Bullet", "dart")), ("Bullet_Forward_Force", 500f));
                // Prefab makes only a blank object, so the bullet's Rigidbody is added here.
                fire.Bullet.AddComponent<Rigidbody>();
                Question(s, gm);
                GameObject anim = s.Obj("Anim"), anim2 = s.Obj("Anim2");
                s.Add<Animator>(anim);
                s.Add<Animator>(anim2);
                // ENDEA drives Anim2's Animator and writes resultNow and resultNow2 through the
                // GM, so these objects and blanks must exist before the end screen runs.
                Set(gm, "Anim", anim);
                Set(gm, "Anim2", anim2);
                s.Under(anim, gm, "plus");
                s.Under(anim2, gm, "resultNow", "resultNow2");
                GameObject powerUps = s.Obj("PowerUps");
                string[] kinds = { "Skip", "Half", "Time1" };
                // Skip, Half and Time1 call buypowerup with 1, 2 and 3: `click Half` is
                // buypowerup(2).
                for (int i = 0; i < 3; i++) Set(money, kinds[i], s.Button(kinds[i], powerUps, Call(money, "buypowerup", i + 1)));
                Set(money, "item", Items(s, powerUps));
                Set(money, "powerup", s.Many<Button>("powerup", powerUps, false));
                foreach (string sound in new[] { "Correct", "Fail", "Obstacle" }) s.Add<AudioSource>(s.Obj(sound));
                for (int i = 1; i <= 3; i++) s.Image("Life" + i, null);
                EndScreen(s, end);
                Screen(s, time, fire, spawner);
                // Extra content is added before Fill, so OlderPowerUps' scripts get their empty
                // fields filled too.
                more?.Invoke(s);
                s.Fill();
            });

        static GameObject Monkey(Builder s, Type slowType, Type hitType)
        {
            GameObject monkey = s.Obj("monkey"), body = s.Obj("Body", monkey), head = s.Obj("Head", monkey);
            // y -9.71 is the running height that ENDEA.Revive puts the monkey back to.
            monkey.transform.position = new Vector3(0, -9.71f, -16.82f);
            s.Add<Animator>(monkey);
            s.Add<BoxCollider>(monkey);
            s.Add<BoxCollider>(head);
            s.Add<Rigidbody>(monkey);
            s.Obj("Cube (1)").transform.position = new Vector3(10, -9, -16.82f);
            // The slowdown script goes on the monkey and the hit script on the head. Set throws
            // for a missing field, so every type that passes this check needs both a Monkey and a
            // Head field.
            foreach (Component part in new[] { s.Add(slowType, monkey), s.Add(hitType, head) })
                if (part != null && !(part is Slowdowne || part is Slowdownh)) { Set(part, "Monkey", body); Set(part, "Head", head); }
            return monkey;
        }

        /// <summary>The banana prefab: a blank placeholder whose child carries the collider.</summary>
        static GameObject Banana(Builder s)
        {
            GameObject banana = s.Prefab("banana");
            // The collider sits on a child kept outside the scene and parented to the banana, so
            // instantiated bananas carry their own copy.
            var child = new GameObject("Triger").LeaveScene();
            child.transform.parent = banana.transform;
            child.AddComponent<BoxCollider>();
            return banana;
        }

        static void Question(Builder s, Component gm)
        {
            GameObject panel = s.Obj("Question Generator");
            // ENDEA's end screen turns this group non-interactable, which Host.Click then treats
            // as blocking Ch1 to Ch3.
            s.Add<CanvasGroup>(panel);
            s.Add<Animation>(panel);
            Set(gm, "factText", s.Text("Factquest", panel));
            // Buttons Ch1 to Ch3 call the GM's Ch1 to Ch3, and each holds a blank for the GM's
            // field ch1 to ch3.
            for (int i = 1; i <= 3; i++) s.Under(s.Button("Ch" + i, panel, Call(gm, "Ch" + i)).gameObject, gm, "ch" + i);
            s.Under(null, gm, "Score");
        }

        static void EndScreen(Builder s, Component end)
        {
            // The revive panel and notice start hidden at the root; ENDEA shows them with
            // SetActive.
            GameObject revive = s.Obj("RevivePanel", null, false), panel = EndPanel(s, end), notice = s.Obj("Notice", null, false);
            Set(end, "Retrypanel", revive);
            Set(end, "notf", notice);
            s.Under(revive, end, "costtoretry", "retryleft", "Timer1");
            // The revive button calls Revive. ENDEA's ReviveSystem enables it only when the player
            // has enough money.
            Set(end, "revivebutton", s.Button("revivebutton", revive, Call(end, "Revive")));
            s.Button("SkipCountdown", revive, Call(end, "SkipCountdown"));
            // The field types decide what each blank gets: the slider fields get Slider components
            // and the text fields get Text.
            s.Under(panel, end, "factsText", "progText", "Score", "countdownText", "EXP", "Leveltext", "txtlvl", "txtExp", "tempText");
            s.Button("go", notice, Call(end, "go"));
        }

        /// <summary>The end panel, hidden at first under END, with its retry and main buttons.</summary>
        static GameObject EndPanel(Builder s, Component end)
        {
            // ENDEA finds "END" by name for its CanvasGroup and Animation. The group starts
            // non-interactable, so retry and main stay locked until the end screen turns it on.
            GameObject endObject = s.Obj("END"), panel = s.Obj("EndPanel", endObject, false);
            s.Add<CanvasGroup>(endObject).interactable = false;
            s.Add<Animation>(endObject);
            Set(end, "ui1", panel);
            s.Button("retry", panel, Call(end, "retry"));
            s.Button("main", panel, Call(end, "main"));
            return panel;
        }

        /// <summary>What else is on a level's screen: the goal label, the facts, the fader, pause, the camera and the helper buttons.</summary>
        static void Screen(Builder s, TimeManager time, Press_Space_to_Fire fire, RandomObjectGenerator spawner)
        {
            GameObject goal = s.Obj("Goal"), label = s.Text("Goal label", goal, "Score 300 points!").gameObject;
            s.Add<Blink>(goal, ("flashing_Label", label), ("GOAL", s.Text("GOAL", goal, "GOAL").gameObject), ("interval", 0.4f));
            s.Add<RandomFacts>(s.Obj("Facts"), ("Randomtext", s.Text("Randomtext", null)));
            Fade fade = s.Add<Fade>(s.Image("Fader", null).gameObject, ("FadeRate", 2f));
            GameObject pausePanel = s.Obj("PausePanel", null, false);
            Pause pause = s.Add<Pause>(s.Obj("Pause"), ("ui", pausePanel));
            // Two buttons share the name "toggle": one on Pause and one inside the hidden
            // PausePanel. `click toggle` reaches the first clickable one that is active.
            s.Button("toggle", pause.gameObject, Call(pause, "toggle"));
            s.Button("toggle", pausePanel, Call(pause, "toggle"));
            s.Add<CameraFollow>(s.Obj("Main Camera"), ("xMin", -5f), ("xMax", 500f), ("yMin", -12f), ("yMax", 12f));
            GameObject tools = s.Obj("Tools");
            // Each tool button is named after the method it calls, so `click Restart` runs the
            // spawner's Restart directly.
            foreach (var (script, method) in new (object, string)[] { (fade, "FadeIn"), (fade, "FadeOut"), (fire, "fire"), (fire, "clear"),
                (spawner, "Stop"), (spawner, "Restart"), (spawner, "Destroy"), (spawner, "removeC"), (time, "DoSlowmotion"), (time, "ResumeNormal") })
                s.Button(method, tools, Call(script, method));
        }

        /// <summary>Level EE with the older coin-priced power-ups and the older countdown added.</summary>
        static void OlderPowerUps(Builder s)
        {
            GameObject hud = s.Obj("Older");
            MoneyHandling money = s.Add<MoneyHandling>(hud);
            Set(money, "Skip", s.Button("buyskip", hud, Call(money, "buyskip")));
            Set(money, "Half", s.Button("buyhalf", hud, Call(money, "buyhalf")));
            s.Add<Timer>(hud);
        }

        /// <summary>The older quiz modes: one question at a time, three lives and an end panel.</summary>
        static void Older(string name, int index, Type gmType, Type endType, Type slowType) => Engine.RegisterScene(name, index, () =>
        {
            // Unlike Level, there is no spawner, hit script or money script, and the monkey stays
            // at its default position.
            var s = new Builder();
            GameObject gmObject = s.Obj("_GM");
            Component gm = s.Add(gmType, gmObject), end = s.Add(endType, gmObject);
            s.Add<TimeManager>(gmObject, ("slowdownFactor", 0.5f), ("slowdownLength", 2f));
            GameObject monkey = s.Obj("monkey");
            s.Add<Animator>(monkey);
            s.Add<BoxCollider>(monkey);
            s.Add<MonkeyAnimController>(monkey);
            s.Add(slowType, monkey);
            Question(s, gm);
            foreach (string sound in new[] { "Correct", "Fail" }) s.Add<AudioSource>(s.Obj(sound));
            for (int i = 1; i <= 3; i++) s.Image("Life" + i, null);
            // Only factsText is made under the end panel for these end scripts.
            s.Under(EndPanel(s, end), end, "factsText");
            s.Add<GameMaster>(s.Obj("GameMaster"), ("offsetY", 40f));
            s.Add<CameraFollow>(s.Obj("Main Camera"), ("xMin", -5f), ("xMax", 500f), ("yMin", -12f), ("yMax", 12f));
            s.Fill();
        });

        static void Quiz()
        {
            var s = new Builder();
            GameObject canvas = s.Obj("Canvas");
            // Each question carries its fact and whether it is true; the two buttons below answer
            // it.
            GameManager quiz = s.Add<GameManager>(canvas, ("factText", s.Text("Fact", canvas)), ("timeBetweenQuestions", 1f), ("questions", new[]
            {
                new Question { fact = "7 x 8 = 56", isTrue = true },
                new Question { fact = "A triangle has four sides", isTrue = false },
                new Question { fact = "Half of 90 is 45", isTrue = true },
                new Question { fact = "0 is an odd number", isTrue = false },
            }));
            s.Button("UserSelectTrue", canvas, Call(quiz, "UserSelectTrue"));
            s.Button("UserSelectFalse", canvas, Call(quiz, "UserSelectFalse"));
            s.Fill();
        }
    }
}
