using System;
using System.Collections.Generic;
using System.Linq;
using slots;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static GameTests;

// The card rules, on the Slots scene's own objects.
public class InteractionTests {
	// Copies of the named cards, added to the deck and laid in the grid in this order as a spin
	// leaves them; null and the cells past the names are blank cards.
	static List<GameObject> Lay(int rows, int columns, params string[] names) {
		Queue<GameObject> dealt = new Queue<GameObject>(Deck(names.Where(name => name != null).ToArray()).deck);
		List<GameObject> cards = new List<GameObject>();
		for (int i = 0; i < rows * columns; i++) {
			GameObject card = i < names.Length && names[i] != null ? dealt.Dequeue() : UnityEngine.Object.Instantiate(Find<scr_spin>("Spin").blank);
			card.transform.SetParent(GameObject.Find("Slot Machine").transform, false);
			card.AddComponent<Image>().sprite = Card(card).icon.GetComponent<SpriteRenderer>().sprite;
			cards.Add(card);
		}
		return cards;
	}

	static void Check(List<GameObject> cards, int rows, int columns) {
		Find<scr_card_interactions>("Card Interactions").check_interactions(cards, rows, columns);
	}

	static scr_card_attributes.card_type Card(GameObject card) {
		return card.GetComponent<scr_card_attributes>().card_attributes;
	}

	static bool InDeck(GameObject card) {
		return Find<scr_deck>("scr_Deck").deck.Contains(card);
	}

	static List<string> Added() {
		return Find<scr_card_interactions>("Card Interactions").cards_added_round.Select(card => Card(card).name).ToList();
	}

	[Fact]
	public void Neighbours_are_the_eight_cells_around_a_card_and_no_other() {
		// on 3 x 3, cell 2 ends the row above cell 3 and cell 5 ends its own row
		List<GameObject> cards = Lay(3, 3, null, null, "Occult", "Soldier", null, "Occult");
		Check(cards, 3, 3);
		Assert.True(InDeck(cards[2]) && InDeck(cards[5]));

		cards = Lay(3, 3, "Occult", "Occult", "Occult", "Occult", "Soldier", "Occult", "Occult", "Occult", "Occult");
		Check(cards, 3, 3);
		Assert.Equal(new[] { "Soldier" }, Find<scr_deck>("scr_Deck").deck.Select(card => Card(card).name));
	}

	[Fact]
	public void Soldier_removes_evil_neighbours_and_draws_a_line_to_each() {
		List<GameObject> cards = Lay(4, 5, null, null, null, null, null, null, "Soldier", "Occult", null, null, null, "Occult");
		GameObject.Find("Canvas").GetComponent<Canvas>().scaleFactor = 2;
		Check(cards, 4, 5);
		foreach (GameObject evil in new[] { cards[7], cards[11] }) {
			Assert.Equal(Color.red, evil.GetComponent<Image>().color);
			Assert.False(InDeck(evil));
			Assert.Contains(evil, Find<scr_card_interactions>("Card Interactions").cards_removed_round);
		}
		// lines start at the Soldier and go to the cell below, then the one to the right; cells are
		// 90 wide with 10 between, in canvas units whatever the canvas scale
		RectTransform[] lines = cards[6].GetComponentsInChildren<RectTransform>().Skip(1).ToArray();
		Assert.All(lines, line => Assert.Equal(cards[6].transform.position, line.position));
		Assert.Equal(new[] { 100f, 100f }, lines.Select(line => line.sizeDelta.x));
		Assert.Equal(new[] { -90.0, 0.0 }, lines.Select(line => Math.Round(line.localRotation.eulerAngles.z)));
	}

	[Fact]
	public void Soldier_makes_greed_neighbours_pay_their_stored_value_in_the_count() {
		scr_deck deck = Deck(new[] { "Soldier" }.Concat(Enumerable.Repeat("Bandit", 19)).ToArray());
		foreach (GameObject bandit in deck.deck.Skip(1))
			bandit.GetComponent<scr_card_attributes>().card_attributes.stored_value = 2;
		Program.Click("spin");

		GameObject[] bandits = GameObject.Find("Slot Machine").transform.Cast<Transform>().Select(slot => slot.gameObject)
			.Where(slot => Card(slot).name == "Bandit").ToArray();
		Assert.InRange(bandits.Count(bandit => Card(bandit).is_removed), 3, 8);
		foreach (GameObject bandit in bandits) {
			bool removed = Card(bandit).is_removed;
			Assert.Equal(removed ? "+ 3" : "+ 1", bandit.GetComponentsInChildren<TMPro.TextMeshProUGUI>().Single().text);
			Assert.Equal(removed ? 0 : 2, Card(bandit).stored_value);
		}
	}

	[Fact]
	public void Dwarf_mines_ore_for_a_gem_or_its_secondary_value() {
		List<GameObject> cards = Lay(4, 5, "Dwarf", "Ore", null, null, null, "Large Ore");
		// seeded so that the Large Ore, checked first, gives a gem and the Ore none
		UnityEngine.Random.InitState(8);
		Check(cards, 4, 5);
		Assert.False(InDeck(cards[1]) || InDeck(cards[5]));
		Assert.Equal(3, Card(cards[1]).round_value);
		List<GameObject> gems = Find<scr_card_interactions>("Card Interactions").cards_added_round;
		Assert.Equal(2, gems.Count);
		Assert.Same(gems[0], gems[1]);
		Assert.Equal(scr_card_attributes.card_type.Type_enum.gem, Card(gems[0]).type);
		Assert.Equal(2, Find<scr_deck>("scr_Deck").deck.Count(card => Card(card).name == Card(gems[0]).name));
	}

	[Fact]
	public void Bandit_stores_a_gem_neighbours_value_and_eats_food() {
		List<GameObject> cards = Lay(4, 5, "Bandit", "Ruby", null, null, null, "Rose");
		Check(cards, 4, 5);
		Assert.Equal(6, Card(cards[0]).stored_value);
		Assert.False(InDeck(cards[1]) || InDeck(cards[5]));
		Assert.Equal(3, Card(cards[5]).round_value);
	}

	[Fact]
	public void Occult_gains_one_for_each_Occult_neighbour() {
		List<GameObject> cards = Lay(4, 5, "Occult", "Occult", "Occult", null, null, "Occult");
		Check(cards, 4, 5);
		Assert.Equal(new[] { 2, 3, 1, 2 }, new[] { 0, 1, 2, 5 }.Select(i => Card(cards[i]).round_value));
	}

	[Fact]
	public void Farmhand_tends_seeds_and_a_seed_grows_into_the_plant_its_fail_count_names() {
		List<GameObject> cards = Lay(4, 5, "Farmhand", "Seed", null, "Seed", null, null, null, null, null, null,
			"Seed", null, "Seed", null, "Seed", null, null, null, "Seed");
		cards[10].GetComponent<scr_card_attributes>().card_attributes.fail_count = 2;
		cards[12].GetComponent<scr_card_attributes>().card_attributes.fail_count = 3;
		cards[14].GetComponent<scr_card_attributes>().card_attributes.fail_count = 8;
		// seeded so that the first five seeds grow and the last one fails
		UnityEngine.Random.InitState(10);
		Check(cards, 4, 5);
		Assert.Equal(new[] { "Rose", "Sunflower", "Wheat", "Corn", "Tree of Life" }, Added());
		Assert.All(new[] { 1, 3, 10, 12, 14 }, i => Assert.False(InDeck(cards[i])));
		Assert.True(InDeck(cards[18]));
		Assert.Equal(1, Card(cards[18]).fail_count);
	}

	[Fact]
	public void Moonlit_Mountain_adds_a_Dwarf_and_Tree_of_Life_a_Seed() {
		List<GameObject> cards = Lay(4, 5, "Moonlit Mountain", null, null, null, null, null, null, null, null, "Tree of Life");
		// seeded so that the Mountain's one-in-ten roll for Ore comes up
		UnityEngine.Random.InitState(18);
		Check(cards, 4, 5);
		Assert.Equal(new[] { "Dwarf", "Ore", "Seed" }, Added());
		Assert.Equal(5, Find<scr_deck>("scr_Deck").deck.Count);
	}
}
