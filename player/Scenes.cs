// The scenes, built in code as the engine's editor would have laid them out: names, tags and children
// are the ones the game's scripts look up, and private [SerializeField] fields are filled as the
// inspector would. Scene objects are named after their tag where they have one.
using System.Reflection;
using UIWidgets;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
    /// <summary>
    /// Builds each scene in code, with the objects, tags, components and inspector fields its
    /// scripts expect. Register maps scene names to builder methods, and each builder creates its
    /// objects through Obj and Tagged, adds components and fills private fields through Set by
    /// reflection. Every builder but Main opens with Application() and closes with TopBar(). Within
    /// a builder, the order of root creation is the order Show prints and the order Click searches
    /// for a name.
    /// </summary>
    public static class Scenes
    {
        /// <summary>
        /// Same order as TeamStrengthType; Fixtures derives tags from these names and Training
        /// fills its stats and train buttons in this order.
        /// </summary>
        private static readonly string[] strengths = { "Shooting", "Speed", "Creativity", "Passing", "Tackling", "Goalkeeping" };

        public static void Register()
        {
            // These names must match the strings given to SceneManager.LoadScene, such as "Main"
            // in GameHost.Start and "Map" in DataManager.reset.
            Engine.RegisterScene("Main", Main);
            Engine.RegisterScene("Map", Map);
            Engine.RegisterScene("Fixtures", Fixtures);
            Engine.RegisterScene("Match", Match);
            Engine.RegisterScene("MatchSummary", MatchSummary);
            Engine.RegisterScene("LeagueResult", LeagueResult);
            Engine.RegisterScene("Training", Training);
        }

        #region parts

        /// <summary>
        /// Without a parent the object is a new root; GameHost.Walk visits roots in creation order,
        /// so when two active objects share a name, the one created first is the one Click finds
        /// first.
        /// </summary>
        private static GameObject Obj(string name, GameObject parent = null)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform);
            return go;
        }

        /// <summary>
        /// The object takes its tag as its name, so a typed "click Home" reaches the object that
        /// scripts find by the tag Home.
        /// </summary>
        private static GameObject Tagged(string tag, GameObject parent = null)
        {
            GameObject go = Obj(tag, parent);
            go.tag = tag;
            return go;
        }

        private static Text Label(GameObject go, string text = "")
        {
            Text label = go.AddComponent<Text>();
            label.text = text;
            return label;
        }

        private static Button Press(GameObject go) { return go.AddComponent<Button>(); }

        /// <summary>Fills a field, private or not, as the inspector does.</summary>
        private static void Set(object target, string field, object value)
        {
            // GetField returns null for a name the runtime type lacks, so a misspelled field
            // throws here while the scene is being built; with these flags, private fields
            // declared on a base class are not found.
            target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
        }

        /// <summary>What every scene but Main holds first: the MVC application and the events.</summary>
        private static MvcApplication Application()
        {
            // The controller and view containers sit on the same object as MvcApplication; each
            // builder then fills its own slots, as Fixtures does with app.controller.fixtures.
            GameObject appObject = Obj("Application");
            MvcApplication app = appObject.AddComponent<MvcApplication>();
            app.controller = appObject.AddComponent<ControllerContainer>();
            app.view = appObject.AddComponent<ViewContainer>();
            // EventsList gets its own root, created right after Application.
            Obj("EventsList").AddComponent<EventsList>();
            return app;
        }

        /// <summary>What every scene but Main holds last: the top bar, whose Start then shows the balances
        /// after the screen's own Start has paid any rewards, and the shop.</summary>
        private static void TopBar()
        {
            GameObject bar = Obj("Top Bar");
            ShopManager shopManager = bar.AddComponent<ShopManager>();
            shopManager.controller = bar.AddComponent<ShopController>();
            Set(shopManager, "coins", Label(Obj("Coins", bar)));
            Set(shopManager, "tickets", Label(Obj("Tickets", bar)));
            Set(shopManager, "trainings", Label(Obj("Trainings", bar)));
            // Declared before the popup exists because the Shop button is made first; the lambda
            // captures the variable itself, so on a press it reads the ShopView assigned further
            // down.
            ShopView shopView = null;
            Press(Obj("Shop", bar)).onClick.AddListener(() => shopView.show());
            // DataManager.reset makes and saves a new game, then loads Map.
            Press(Obj("Reset", bar)).onClick.AddListener(() => DataManager.instance.reset());

            GameObject shop = Obj("Shop Popup");
            shopView = shop.AddComponent<ShopView>();
            shopView.tabs = shop.AddComponent<Tabs>();
            // The three arrays run in step: tab t has button tabNames[t], units named unitNames[t]
            // and the ShopView field tabFields[t].
            string[] tabNames = { "COINS", "TICKETS", "TRAININGS" };
            string[] unitNames = { "Coins", "Tickets", "Trainings" };
            string[] tabFields = { "coinsTabUI", "ticketsTabUI", "trainingsTabUI" };
            for (int t = 0; t < tabNames.Length; t++)
            {
                // Copied into a fresh local on each pass because the for variable t is shared by
                // all passes; a lambda reading tabNames[t] would see t as 3 when clicked and index
                // past the array.
                string tabName = tabNames[t];
                Press(Obj(tabName, shop)).onClick.AddListener(() => shopView.tabs.SelectTab(tabName));
                GameObject tabObject = Obj(tabName + " Tab", shop);
                // Tab names are the names of ShopTabs members other than NONE, by which ShopView
                // selects tabs.
                shopView.tabs.TabObjects.Add(new Tab { Name = tabName, TabObject = tabObject });
                ShopTabUI tabUI = tabObject.AddComponent<ShopTabUI>();
                // Fills units1 to units6; for the coins tab the objects are "Coins 1" to "Coins
                // 6", each with children such as "Coins 1 Value" and "Coins 1 Price".
                for (int u = 1; u <= 6; u++)
                {
                    GameObject unit = Obj(unitNames[t] + " " + u, tabObject);
                    Set(tabUI, "units" + u, new ShopUnitUI
                    {
                        button = Press(unit),
                        value = Label(Obj(unit.name + " Value", unit)),
                        price = Label(Obj(unit.name + " Price", unit))
                    });
                }
                Set(shopView, tabFields[t], tabUI);
            }
            Set(shopView, "closeButton", Press(Obj("Close Shop", shop)));
        }

        /// <summary>A tutorial overlay with its text and its tagged close button.</summary>
        private static void Tutorial<T>(string name, GameObject parent, string closeTag, string text) where T : MonoBehaviour, new()
        {
            // The close button's name equals closeTag because Tagged names it, so "click
            // CloseGoalTut" reaches it.
            GameObject overlay = Obj(name, parent);
            overlay.AddComponent<T>();
            Label(Obj(name + " Text", overlay), text);
            Press(Tagged(closeTag, overlay));
        }

        private static GameObject Prefab(string name)
        {
            // Built like any other object, then passed to Engine.MakePrefab; managers receive it
            // through fields such as rowPrefab and unitPrefab.
            GameObject go = Obj(name);
            Engine.MakePrefab(go);
            return go;
        }

        #endregion

        #region scenes

        /// <summary>The first scene: the lasting managers and popups, then the goal tutorial.</summary>
        private static void Main()
        {
            // Main holds the managers and popups used across scenes; DataManager's Awake loads the
            // save or makes a new game.
            Obj("DataManager").AddComponent<DataManager>();
            GameObject sound = Obj("SoundManager");
            sound.AddComponent<AudioSource>();
            sound.AddComponent<SoundManager>();
            Obj("FMSpriteManager").AddComponent<FMSpriteManager>();
            Obj("DataApplication").AddComponent<DataApplication>();
            Obj("AdManager").AddComponent<AdManager>();
            Obj("StubManager").AddComponent<StubManager>();

            GameObject message = Obj("Message Popup");
            CustomMessage customMessage = message.AddComponent<CustomMessage>();
            Set(customMessage, "text", Label(Obj("Message", message)));
            Set(customMessage, "closeButton", Press(Obj("Close Message", message)));

            GameObject rate = Obj("Rate Popup");
            Label(Obj("Rate Text", rate), "Enjoying the game? Rate it in the store.");
            Rate rateView = rate.AddComponent<Rate>();
            Set(rateView, "rateButton", Press(Obj("Rate", rate)));
            Set(rateView, "laterButton", Press(Obj("Later", rate)));

            GameObject table = Obj("Table Popup");
            Table tableView = table.AddComponent<Table>();
            Set(tableView, "title", Label(Obj("League", table)));
            // Column widths line up with the rows: 2 for the rank, 22 left-aligned for the team, 3
            // each for PL, W, D and L, and 4 each for GF, GA, GD and Pts; "#" becomes " #".
            Label(Obj("Header", table), string.Format("{0,2} {1,-22}{2,3}{3,3}{4,3}{5,3}{6,4}{7,4}{8,4}{9,4}", "#", "Team", "PL", "W", "D", "L", "GF", "GA", "GD", "Pts"));
            // One row label per team, League.leagueSize in all, named "Row 1" upward.
            Text[] rows = new Text[League.leagueSize];
            for (int i = 0; i < rows.Length; i++) rows[i] = Label(Obj("Row " + (i + 1), table));
            Set(tableView, "rows", rows);
            Set(tableView, "closeButton", Press(Obj("Close Table", table)));
            Tutorial<TutTable>("TutTable", table, "CloseTableTut", "The table ranks the league: the top two go up, the bottom two go down.");

            GameObject squad = Obj("Squad Popup");
            squad.AddComponent<FieldManager>();
            SquadManager squadManager = squad.AddComponent<SquadManager>();
            GameObject squadRow = Prefab("Squad Row");
            squadRow.AddComponent<Text>();
            squadRow.AddComponent<Button>();
            Set(squadManager, "rowPrefab", squadRow);
            Set(squadManager, "content", Obj("Squad List", squad).transform);
            Button[] formations = new Button[5];
            // The index i is cast to FormationType, so buttons follow the enum order, and
            // Substring(1) drops the leading underscore: _442 gives a button named "442".
            for (int i = 0; i < formations.Length; i++) formations[i] = Press(Obj(((FormationType)i).ToString().Substring(1), squad));
            Set(squadManager, "formationButtons", formations);
            Button[] styles = new Button[6];
            // Style buttons take the StyleType names as they are, for example "KEEP_THE_BALL".
            for (int i = 0; i < styles.Length; i++) styles[i] = Press(Obj(((StyleType)i).ToString(), squad));
            Set(squadManager, "styleButtons", styles);
            Set(squadManager, "formationText", Label(Obj("Formation", squad)));
            Set(squadManager, "styleText", Label(Obj("Style", squad)));
            Set(squadManager, "closeButton", Press(Obj("Close Squad", squad)));
            Tutorial<TutSquad>("TutSquad", squad, "CloseSquadTut", "Click two players to swap them; pick a formation and a style.");

            GameObject sign = Obj("Sign Popup");
            SignPlayers signPlayers = sign.AddComponent<SignPlayers>();
            // The list content is tagged and holds a ToggleGroup; sign units are Toggles, which
            // GameHost.Click turns on when the object has no interactable Button.
            GameObject content = Tagged("SignToggleGroup", sign);
            content.AddComponent<ToggleGroup>();
            Set(signPlayers, "content", content.transform);
            GameObject unit = Prefab("Sign Unit");
            unit.AddComponent<Toggle>();
            unit.AddComponent<SignPlayerUnit>();
            // The unit's name label sits two levels down, at Name Panel/Name.
            Label(Obj("Name", Obj("Name Panel", unit)));
            Set(signPlayers, "unitPrefab", unit);
            GameObject info = Obj("Player Info", sign);
            SignPlayerInfo playerInfo = info.AddComponent<SignPlayerInfo>();
            // Each label's name capitalises the field: "shooting" gives "Info Shooting"; the
            // strings must match SignPlayerInfo's field names.
            foreach (string field in new[] { "name", "age", "shooting", "speed", "passing", "tackling", "creativity", "goalkeeping", "price" })
                Set(playerInfo, field, Label(Obj("Info " + char.ToUpper(field[0]) + field.Substring(1), info)));
            Set(playerInfo, "sign", Press(Obj("Sign", info)));
            signPlayers.playerInfo = playerInfo;
            Set(signPlayers, "closeButton", Press(Obj("Close Sign", sign)));
            Tutorial<TutSign>("TutSign", sign, "CloseSignTut", "Pick a player, then Sign pays his price in coins.");

            // With a null parent the goal tutorial is a root, made last, so Show lists it after
            // all the popups.
            Tutorial<TutGoal>("TutGoal", null, "CloseGoalTut", "Win your league to go up: seven leagues to the top.");
        }

        private static void Map()
        {
            Application();
            Map map = Obj("Map").AddComponent<Map>();
            Set(map, "scrollRect", Obj("Map Scroll").AddComponent<ScrollRect>());
            // Same order as AllLeagues.leagues, lowest first, so images[i] belongs to league i.
            string[] leagues = { "NonLeague", "League3", "League2", "League1", "SilverLeague", "GoldLeague", "SuperLeague" };
            Image[] images = new Image[leagues.Length];
            for (int i = 0; i < leagues.Length; i++)
            {
                GameObject button = Tagged("MapButton_" + leagues[i]);
                Press(button);
                images[i] = button.AddComponent<Image>();
            }
            Set(map, "leagueImages", images);
            // The facility buttons are tagged only; they carry no Image.
            foreach (string facility in new[] { "LeagueTable", "Training", "SquadManagement", "SignPlayers" })
                Press(Tagged("MapButton_" + facility));
            TopBar();
        }

        private static void Fixtures()
        {
            MvcApplication app = Application();
            // The fixtures controller and view live on separate roots and are reached through the
            // containers.
            app.controller.fixtures = Obj("Fixtures Controller").AddComponent<FixturesController>();
            app.view.fixtures = Obj("Fixtures View").AddComponent<FixturesView>();
            Press(Tagged("Home"));
            foreach (string side in new[] { "A", "B" })
            {
                Label(Tagged("Fixtures_Team" + side));
                Tagged("Fixtures_Emblem" + side).AddComponent<Image>();
            }
            // For "Shooting" this makes tags ShootingA, ShootingB and Shooting_Slider, the slider
            // with a child named Fill holding an Image.
            foreach (string strength in strengths)
            {
                Label(Tagged(strength + "A"));
                Label(Tagged(strength + "B"));
                GameObject slider = Tagged(strength + "_Slider");
                slider.AddComponent<CenteredSlider>();
                Obj("Fill", slider).AddComponent<Image>();
            }
            Press(Tagged("Play"));
            TopBar();
        }

        /// <summary>An event card: time, then side A's and side B's panel with a name and an icon.</summary>
        private static GameObject EventPrefab(string name)
        {
            // The time label sits at Panel Time/Text; each side panel has an Image and two
            // children named "Text" and "Image".
            GameObject card = Prefab(name);
            Label(Obj("Text", Obj("Panel Time", card)));
            foreach (string panelName in new[] { "Panel A", "Panel B" })
            {
                GameObject panel = Obj(panelName, card);
                panel.AddComponent<Image>();
                Label(Obj("Text", panel));
                Obj("Image", panel).AddComponent<Image>();
            }
            return card;
        }

        private static void Match()
        {
            MvcApplication app = Application();
            MatchView view = Obj("Match View").AddComponent<MatchView>();
            // One prefab for each event kind, filled into MatchView's private fields.
            Set(view, "goal_MatchEventPrefab", EventPrefab("Goal Event"));
            Set(view, "yellowCard_MatchEventPrefab", EventPrefab("Yellow Card Event"));
            Set(view, "redCard_MatchEventPrefab", EventPrefab("Red Card Event"));
            app.view.match = view;
            GameObject controller = Obj("Match Controller");
            // The AudioSource shares its object with MatchController.
            controller.AddComponent<AudioSource>();
            app.controller.match = controller.AddComponent<MatchController>();

            Press(Tagged("Home"));
            Label(Tagged("Fixtures_Title"));
            GameObject speed = Tagged("Match_Speed_Button");
            Press(speed);
            speed.AddComponent<Image>();
            Label(Tagged("Match_Timer"));
            foreach (string side in new[] { "A", "B" })
            {
                Label(Tagged("Fixtures_Team" + side));
                Label(Tagged("Fixtures_Score" + side));
                Tagged("Fixtures_Emblem" + side).AddComponent<Image>();
            }
            Press(Tagged("Match_Skip"));
            // The Match scene carries its own squad button under the map's SquadManagement tag.
            Press(Tagged("MapButton_SquadManagement"));
            GameObject events = Obj("Match Events");
            events.AddComponent<ScrollRect>();
            // The event content panel is a child of the ScrollRect object, not a root.
            Tagged("Match_Event_Content_Panel", events);
            Label(Tagged("Match_Commentary"));
            TopBar();
        }

        private static void MatchSummary()
        {
            MvcApplication app = Application();
            app.view.matchSummary = Obj("Summary View").AddComponent<MatchSummaryView>();
            MatchSummaryController controller = Obj("Summary Controller").AddComponent<MatchSummaryController>();
            GameObject row = Prefab("Summary Row");
            Obj("Image", row).AddComponent<Image>();
            Label(Obj("Name", row));
            Label(Obj("Time", row));
            controller.matchEventPrefab = row;
            app.controller.matchSummary = controller;

            Press(Tagged("Home"));
            foreach (string side in new[] { "A", "B" })
            {
                Label(Tagged("Fixtures_Team" + side));
                Tagged("Fixtures_Emblem" + side).AddComponent<Image>();
                Label(Tagged("Fixtures_Score" + side));
                // No space is added before the side, so the panels are named "Summary PanelA" and
                // "Summary PanelB", each with an untagged "Content Panel" child.
                Obj("Content Panel", Obj("Summary Panel" + side));
            }
            Label(Tagged("Rank"));
            Label(Tagged("Reward_Money"));
            Label(Tagged("Reward_Trainings"));
            Press(Tagged("Fixtures_NextMatch"));
            Press(Tagged("MapButton_LeagueTable"));
            TopBar();
        }

        private static void LeagueResult()
        {
            Application();
            GameObject screen = Obj("LeagueResult");
            LeagueResult result = screen.AddComponent<LeagueResult>();
            // Each pair is the LeagueResult field to fill and the name and text of the panel
            // object, such as promotionPanel and "Promoted!".
            string[][] panels = { new[] { "promotionPanel", "Promoted!" }, new[] { "replayPanel", "Replay the league" }, new[] { "relegationPanel", "Relegated" } };
            foreach (string[] panel in panels)
            {
                GameObject go = Obj(panel[1], screen);
                Label(Obj(panel[1] + " Text", go), panel[1]);
                // Panels start inactive; GameHost.Add skips an inactive object together with its
                // children, so Show and Click ignore a panel until it is activated.
                go.SetActive(false);
                Set(result, panel[0], go);
            }
            Label(Tagged("Position"));
            Label(Tagged("Next"));
            Tagged("LFacility").AddComponent<Image>();
            Tagged("RFacility").AddComponent<Image>();
            Label(Tagged("Reward_Money"));
            Label(Tagged("Reward_Tickets"));
            Label(Tagged("Reward_Trainings"));
            Press(Tagged("Button_Continue"));
            TopBar();
        }

        private static void Training()
        {
            MvcApplication app = Application();
            app.controller.training = Obj("Training Controller").AddComponent<TrainingController>();
            TrainingView view = Obj("Training View").AddComponent<TrainingView>();
            app.view.training = view;
            // Entry i is the strength strengths[i], with its stat label named, for example,
            // "Shooting" and its button "Train Shooting".
            Text[] stats = new Text[strengths.Length];
            Button[] buttons = new Button[strengths.Length];
            for (int i = 0; i < strengths.Length; i++)
            {
                stats[i] = Label(Obj(strengths[i]));
                buttons[i] = Press(Obj("Train " + strengths[i]));
            }
            Set(view, "stats", stats);
            Set(view, "trainButtons", buttons);
            // The remaining trainings count is an untagged root label read through TrainingView's
            // field.
            Set(view, "trainingsLeft", Label(Obj("Trainings Left")));
            Press(Tagged("Home"));
            TopBar();
        }

        #endregion
    }
}
