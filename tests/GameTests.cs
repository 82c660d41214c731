/*
 * Drives the game end to end through the example's scenes and Program's click and frame helpers.
 * Boot registers the scenes, opens one with all state cleared and runs 25 frames of 0.1 seconds.
 * Deck boots, makes the first pick and then swaps the deck for chosen cards. Each test starts from
 * Player.Open, so none sees another's objects.
 */
using System.Collections.Generic;
using System.Linq;
using slots;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The jobs of the game, through the example's scenes as the program loads them.
public class GameTests {
	internal static readonly string[] positions = { "Card Left", "Card Mid", "Card Right" };

	// Starts at a scene and runs its first 2.5 seconds, as the program does.
	internal static void Boot(string scene) {
		Scenes.Register();
		Player.Open(scene);
		Program.Run(2.5f);
	}

	internal static T Find<T>(string name) {
		// Throws a NullReferenceException when no active object has that name, since
		// GameObject.Find gives null.
		return GameObject.Find(name).GetComponent<T>();
	}

	// Starts the game, picks the left card, then sets the deck to copies of the named cards.
	internal static scr_deck Deck(params string[] names) {
		Boot("_Preload");
		// The first pick ends the opening offer; the pick test shows it brings up the Spin Button.
		Program.Click("left");
		scr_deck deck = Find<scr_deck>("scr_Deck");
		// The picked card is dropped, so the deck holds exactly the named cards, each added from
		// its prefab in _app's card list.
		deck.DeleteDeck();
		foreach (string name in names)
			deck.AddCardToDeck(Find<scr_card_list>("_app").GetCard(name));
		Program.Run(0.1f);
		return deck;
	}

	[Theory]
	[InlineData("_Preload")]
	[InlineData("Slots")]
	public void Game_starts_in_Slots_with_three_cards_offered(string scene) {
		Boot(scene);
		scr_card_list card_list = Find<scr_card_list>("_app");
		Assert.Equal(new[] { 7, 7, 3, 2 }, new[] { card_list.common_card_list.Count, card_list.uncommon_card_list.Count,
			card_list.rare_card_list.Count, card_list.very_rare_card_list.Count });
		Assert.NotNull(GameObject.Find("scr_Deck"));
		foreach (string position in positions) {
			TextMeshProUGUI[] texts = GameObject.Find(position).GetComponentsInChildren<TextMeshProUGUI>();
			scr_card_attributes.card_type card = card_list.GetCard(texts[0].text).GetComponent<scr_card_attributes>().card_attributes;
			Assert.Equal(new[] { card.name, card.rarity.ToString(), card.card_text, card.value.ToString() }, texts.Select(text => text.text));
			Assert.Equal(card.icon.GetComponent<SpriteRenderer>().sprite, GameObject.Find(position).GetComponentsInChildren<Image>()[1].sprite);
		}
		// Both buttons are hidden while cards are offered, so GameObject.Find returns null for
		// them.
		Assert.Null(GameObject.Find("Spin Button"));
		Assert.Null(GameObject.Find("Pick Button"));
	}

	[Fact]
	public void Picking_a_card_adds_a_copy_to_the_deck_and_shows_spin() {
		Boot("_Preload");
		Assert.Equal("'spin' is not shown now", Program.Click("spin"));
		string picked = GameObject.Find("Card Left").GetComponentsInChildren<TextMeshProUGUI>()[0].text;

		Assert.Null(Program.Click("left"));
		Program.Run(0.1f);

		scr_deck deck = Find<scr_deck>("scr_Deck");
		Assert.Equal(picked, deck.deck.Single().GetComponent<scr_card_attributes>().card_attributes.name);
		Assert.Equal("1", deck.deck_count.text);
		AudioSource source = Find<AudioSource>("Play Sound");
		Assert.Equal(Find<scr_card_picker>("Card Picker").snd_card_pick, source.clip);
		Assert.Equal(0.5f, source.volume);
		Assert.True(source.isPlaying);
		// Each offer position is emptied of its card children once one is picked.
		Assert.All(positions, position => Assert.Empty(GameObject.Find(position).transform.Cast<Transform>()));
		Assert.NotNull(GameObject.Find("Spin Button"));
	}

	[Fact]
	public void Spin_deals_the_deck_into_the_grid_counts_it_and_gives_back_the_pick() {
		// Worked total: the two Tree of Life cards are worth 5 each and Moonlit Mountain 0, so the
		// 20 slots sum to 10, the 17 blanks adding 0.
		scr_deck deck = Deck("Tree of Life", "Tree of Life", "Moonlit Mountain");
		UnityEngine.Random.InitState(3);

		Assert.Null(Program.Click("spin"));

		Transform[] slots = GameObject.Find("Slot Machine").transform.Cast<Transform>().ToArray();
		Assert.Equal(20, slots.Length);
		Assert.Equal(17, slots.Count(slot => slot.gameObject.name == "Blank(Clone)"));
		int sum = 0;
		foreach (Transform slot in slots) {
			Assert.Equal(slot.gameObject.GetComponent<scr_card_attributes>().card_attributes.icon.GetComponent<SpriteRenderer>().sprite,
				slot.gameObject.GetComponent<Image>().sprite);
			string label = slot.gameObject.GetComponentsInChildren<TextMeshProUGUI>().Single().text;
			Assert.StartsWith("+ ", label);
			sum += int.Parse(label.Substring(2));
		}
		Assert.Equal(10, sum);
		Assert.Equal("10", Find<TextMeshProUGUI>("Round Value").text);
		// each distinct card added, with how many and its sprite's index
		Assert.Equal(new[] { "+ 1   <sprite=1>", "+ 2   <sprite=5>", null }, new[] { 1, 2, 3 }.Select(i => Find<TextMeshProUGUI>("Change " + i).text));
		// Three dealt cards plus one Dwarf from Moonlit Mountain and two Seeds from the Trees of
		// Life make six, matching the change texts.
		Assert.Equal(6, deck.deck.Count);

		// Total Value still reads 0 after 0.5 seconds and 10 by 1.1 seconds, so it changes between
		// those two points.
		Program.Run(0.5f);
		Assert.Equal("0", Find<TextMeshProUGUI>("Total Value").text);
		Program.Run(0.6f);
		Assert.Equal("10", Find<TextMeshProUGUI>("Total Value").text);
		// The Pick Button is still hidden at 1.1 seconds; another second passes before it is
		// clicked.
		Assert.Null(GameObject.Find("Pick Button"));
		Program.Run(1f);

		Assert.Null(Program.Click("pick"));
		Program.Run(0.1f);
		// Picking clears every change cell back to null and fills each position with one new
		// offer.
		Assert.All(Find<scr_spin>("Spin").deck_changed_grid, cell => Assert.Null(cell.GetComponent<TextMeshProUGUI>().text));
		Assert.All(positions, position => Assert.Single(GameObject.Find(position).transform.Cast<Transform>()));
	}

	[Fact]
	public void Odds_entry_moves_to_the_next_round_band_as_rounds_pass() {
		Boot("_Preload");
		scr_card_picker picker = Find<scr_card_picker>("Card Picker");
		List<int> used = new List<int>();
		// Calls PickingTime directly eleven times with no card chosen, reading odds_list_index
		// after each.
		for (int round = 1; round <= 11; round++) {
			picker.PickingTime();
			used.Add(picker.odds_list_index);
		}
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 1, 1, 1, 1, 1, 2 }, used);
	}

	[Fact]
	public void Sounds_start_a_source_at_full_given_or_half_volume() {
		Boot("_Preload");
		scr_play_sound sound = Find<scr_play_sound>("Play Sound");
		AudioClip clip = new AudioClip();
		sound.PlaySound(clip);
		sound.PlaySoundAtVolume(clip, 0.25f);
		sound.PlaySoundAtHalfVolume(clip);
		AudioSource[] sources = sound.gameObject.GetComponentsInChildren<AudioSource>();
		Assert.Equal(new[] { 1f, 0.25f, 0.5f }, sources.Select(source => source.volume));
		Assert.All(sources, source => Assert.True(source.clip == clip && source.isPlaying));
	}
}
