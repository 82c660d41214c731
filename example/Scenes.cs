using System.Collections.Generic;
using slots;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static slots.scr_card_attributes.card_type;

// The two scenes' objects and inspector values, as the editor would have saved them.
public static class Scenes {
	// every card of the game: name, rarity, type, value, secondary value, priority, card text
	static readonly (string name, Rarity_enum rarity, Type_enum type, int value, int secondary_value, int priority, string text)[] cards = {
		("Soldier", Rarity_enum.uncommon, Type_enum.war, 2, 0, 0, "Removes evil and greed cards next to it"),
		("Dwarf", Rarity_enum.common, Type_enum.gatherer, 1, 0, 1, "Mines Ore next to it for gems"),
		("Farmhand", Rarity_enum.common, Type_enum.gatherer, 1, 0, 1, "Tends the Seeds next to it"),
		("Bandit", Rarity_enum.common, Type_enum.greed, 1, 0, 2, "Steals gems and food next to it"),
		("Occult", Rarity_enum.uncommon, Type_enum.evil, 1, 0, 3, "+1 for each Occult next to it"),
		("Seed", Rarity_enum.common, Type_enum.farm, 1, 0, 4, "May grow into a plant"),
		("Tree of Life", Rarity_enum.very_rare, Type_enum.farm, 5, 0, 4, "Adds a Seed each spin"),
		("Moonlit Mountain", Rarity_enum.rare, Type_enum.mineral, 0, 0, 4, "Adds a Dwarf each spin"),
		("Ore", Rarity_enum.common, Type_enum.mineral, 1, 3, 5, "A Dwarf mines a gem or +3 from it"),
		("Large Ore", Rarity_enum.uncommon, Type_enum.mineral, 2, 6, 5, "A Dwarf mines two gems or +6 from it"),
		("Sunflower", Rarity_enum.uncommon, Type_enum.food, 2, 2, 5, "Food: a Bandit eats it for +2"),
		("Rose", Rarity_enum.uncommon, Type_enum.food, 3, 3, 5, "Food: a Bandit eats it for +3"),
		("Wheat", Rarity_enum.common, Type_enum.food, 1, 1, 5, "Food: a Bandit eats it for +1"),
		("Corn", Rarity_enum.common, Type_enum.food, 2, 2, 5, "Food: a Bandit eats it for +2"),
		("Opal", Rarity_enum.uncommon, Type_enum.gem, 3, 0, 5, "Gem: a Bandit steals it"),
		("Topaz", Rarity_enum.uncommon, Type_enum.gem, 4, 0, 5, "Gem: a Bandit steals it"),
		("Ruby", Rarity_enum.rare, Type_enum.gem, 6, 0, 5, "Gem: a Bandit steals it"),
		("Emerald", Rarity_enum.rare, Type_enum.gem, 8, 0, 5, "Gem: a Bandit steals it"),
		("Diamond", Rarity_enum.very_rare, Type_enum.gem, 12, 0, 5, "Gem: a Bandit steals it"),
	};

	/// <summary>
	/// Has to run before Player.Open, which looks the scene up by name; calling it again only
	/// overwrites the same two entries, as each test's Boot does.
	/// </summary>
	public static void Register() {
		Player.scenes["_Preload"] = Preload;
		Player.scenes["Slots"] = Slots;
	}

	static void Preload() {
		GameObject app = new GameObject("_app");
		app.AddComponent<DDOL>();
		scr_card_list card_list = app.AddComponent<scr_card_list>();
		app.AddComponent<StartScenes>().startingScene = "Slots";
		// the card prefabs persist with _app and get no messages
		GameObject prefabs = Holder("Cards", app);
		// Nineteen rows: 7 common, 7 uncommon, 3 rare and 2 very rare, the counts GameTests
		// expects in the card list's rarity lists.
		foreach (var card in cards)
			card_list.card_list.Add(Card(prefabs, card.name, card.rarity, card.type, card.value, card.secondary_value, card.priority, card.text));
	}

	static void Slots() {
		new GameObject("GoToPreload").AddComponent<GoToPreload>();
		scr_deck deck = new GameObject("scr_Deck").AddComponent<scr_deck>();

		// Program.Print starts its listing from the object named Canvas.
		GameObject canvas = new GameObject("Canvas", typeof(RectTransform));
		canvas.AddComponent<Canvas>();
		GameObject slot_machine = UI("Slot Machine", canvas);
		GridLayoutGroup layout = slot_machine.AddComponent<GridLayoutGroup>();
		layout.cellSize = new Vector2(90, 90);
		layout.spacing = new Vector2(10, 10);
		// Five columns of 90 with 10 between them, so the stub grid puts child 7 in column 7 % 5 =
		// 2 and row 7 / 5 = 1, at (200, -100).
		layout.constraintCount = 5;
		// These three names are the ones Program.Click and GameTests look up for the offered
		// cards.
		GameObject card_left = UI("Card Left", canvas);
		GameObject card_mid = UI("Card Mid", canvas);
		GameObject card_right = UI("Card Right", canvas);
		GameObject spin_button = UI("Spin Button", canvas);
		spin_button.AddComponent<Button>();
		Text("Label", spin_button, "Spin");
		GameObject pick_button = UI("Pick Button", canvas);
		pick_button.AddComponent<Button>();
		Text("Label", pick_button, "Pick");
		TextMeshProUGUI round_value = Text("Round Value", canvas, "0");
		TextMeshProUGUI total_value = Text("Total Value", canvas, "0");
		deck.deck_count = Text("Deck Count", canvas, "0");
		GameObject deck_changes = UI("Deck Changes", canvas);
		List<GameObject> deck_changed_grid = new List<GameObject>();
		// Six cells, Change 1 to Change 6, start with null text, which Program.Print leaves out;
		// the spin test reads the first three.
		for (int i = 1; i <= 6; i++)
			deck_changed_grid.Add(Text("Change " + i, deck_changes, null).gameObject);
		// dealt cards go back here between spins, out of sight
		GameObject deck_location = UI("Deck Location", canvas);
		// Inactive, so GameObject.Find, GetComponentsInChildren and the frame loop's Start and
		// Update all skip what is parked under it.
		deck_location.SetActive(false);

		// A root holder left inactive, so these originals get no Awake, Start or Update and
		// GameObject.Find never returns them.
		GameObject prefabs = Holder("Prefabs", null);
		// The child order is relied on: GameTests reads the four texts as name, rarity, card text
		// and value, and takes Image [1] as Card Image, since [0] is the template's own.
		GameObject card_template = UI("Card Template", prefabs);
		card_template.AddComponent<Image>();
		card_template.AddComponent<Button>();
		foreach (string text in new[] { "Card Name", "Card Rarity", "Card Text", "Innate Value" })
			Text(text, card_template, null);
		UI("Card Image", card_template).AddComponent<Image>();
		// Blank has type blank and value 0; the spin test counts its clones, 17 of the 20 slots
		// when the deck holds three cards.
		GameObject blank = Card(prefabs, "Blank", Rarity_enum.common, Type_enum.blank, 0, 0, 0, "");
		GameObject value_obj = Text("Value", prefabs, null).gameObject;
		GameObject line_img = UI("Line", prefabs);
		line_img.AddComponent<Image>();

		scr_spin spin = new GameObject("Spin").AddComponent<scr_spin>();
		scr_card_picker picker = new GameObject("Card Picker").AddComponent<scr_card_picker>();
		scr_card_interactions interactions = new GameObject("Card Interactions").AddComponent<scr_card_interactions>();
		scr_draw_line draw_line = new GameObject("Draw Line").AddComponent<scr_draw_line>();
		scr_odds odds = new GameObject("Odds").AddComponent<scr_odds>();
		scr_play_sound play_sound = new GameObject("Play Sound").AddComponent<scr_play_sound>();

		spin.obj_deck = deck.gameObject;
		// 4 rows of 5 columns give the 20 slots the spin test counts; the 5 matches the grid's
		// constraintCount.
		spin.slot_rows = 4;
		spin.slot_columns = 5;
		spin.ui_slot_machine = slot_machine;
		spin.spin_button = spin_button;
		spin.pick_button = pick_button;
		spin.blank = blank;
		spin.card_picker_obj = picker.gameObject;
		spin.card_interaction_obj = interactions.gameObject;
		spin.round_value_txt = round_value;
		spin.total_value_txt = total_value;
		spin.value_obj = value_obj;
		spin.deck_location = deck_location.transform;
		spin.deck_changed_grid = deck_changed_grid;
		// Table order and lower case, the same names as the icon sprites, so
		// GetSpriteIndexFromName gives the row: dwarf is 1 and seed 5, as in the spin test's
		// change texts.
		spin.spr_asset = new TMP_SpriteAsset();
		foreach (var card in cards)
			spin.spr_asset.sprite_names.Add(card.name.ToLower());

		picker.card_template = card_template;
		picker.card_left_pos = card_left;
		picker.card_mid_pos = card_mid;
		picker.card_right_pos = card_right;
		picker.spin_button = spin_button;
		picker.pick_button = pick_button;
		picker.odds_obj = odds.gameObject;
		picker.spin_obj = spin.gameObject;
		picker.card_interaction_obj = interactions.gameObject;
		picker.play_snd_obj = play_sound.gameObject;
		// The pick test expects this clip on the sound source at volume 0.5.
		picker.snd_card_pick = new AudioClip { name = "card_pick", length = 0.5f };

		interactions.deck_obj = deck.gameObject;
		interactions.draw_line_obj = draw_line.gameObject;
		draw_line.line_img = line_img;
		draw_line.line_width = 4;
		draw_line.slot_machine_layout = layout;

		// Each row sums to 100, e.g. 70 + 20 + 8 + 2; the odds test sees entry 0 for the first
		// five PickingTime calls, 1 for the next five and 2 on the eleventh.
		odds.pick_odds.Add(new scr_odds.picking_odds { round = 0, common_chance = 70, uncommon_chance = 20, rare_chance = 8, very_rare_chance = 2 });
		odds.pick_odds.Add(new scr_odds.picking_odds { round = 5, common_chance = 55, uncommon_chance = 28, rare_chance = 12, very_rare_chance = 5 });
		odds.pick_odds.Add(new scr_odds.picking_odds { round = 10, common_chance = 40, uncommon_chance = 32, rare_chance = 20, very_rare_chance = 8 });

		// the buttons' clicks, as the inspector wires them
		spin_button.GetComponent<Button>().onClick.AddListener(spin.Start_Spin);
		pick_button.GetComponent<Button>().onClick.AddListener(picker.PickingTime);
	}

	// A card prefab; its icon is a blank placeholder sprite named after the card.
	static GameObject Card(GameObject holder, string name, Rarity_enum rarity, Type_enum type, int value, int secondary_value, int priority, string text) {
		GameObject card = UI(name, holder);
		((RectTransform)card.transform).sizeDelta = new Vector2(90, 90);
		// The icon is a sibling under the holder, not a child of the card, so an Instantiate copy
		// of the card still points at this one icon object.
		GameObject icon = new GameObject(name + " Icon");
		icon.transform.SetParent(holder.transform, false);
		icon.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name.ToLower() };
		card.AddComponent<scr_card_attributes>().card_attributes = new scr_card_attributes.card_type {
			name = name, icon = icon, rarity = rarity, type = type, value = value,
			secondary_value = secondary_value, priority = priority, range = 1, card_text = text
		};
		return card;
	}

	// An inactive object that keeps prefabs.
	static GameObject Holder(string name, GameObject parent) {
		GameObject holder = new GameObject(name);
		holder.transform.SetParent(parent?.transform, false);
		holder.SetActive(false);
		return holder;
	}

	static GameObject UI(string name, GameObject parent) {
		// A RectTransform lets callers cast transform, as Card and the stub grid do; unlike
		// Holder, the parent must not be null.
		GameObject item = new GameObject(name, typeof(RectTransform));
		item.transform.SetParent(parent.transform, false);
		return item;
	}

	static TextMeshProUGUI Text(string name, GameObject parent, string text) {
		TextMeshProUGUI label = UI(name, parent).AddComponent<TextMeshProUGUI>();
		label.text = text;
		return label;
	}
}
