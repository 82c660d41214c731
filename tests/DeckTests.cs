/*
 * Exercises scr_deck by hand, outside any scene builder: adding a prefab twice gives two distinct
 * copies, neither of them the prefab, and the count text follows the list's size through removal
 * and DeleteDeck.
 */
using slots;
using TMPro;
using UnityEngine;
using Xunit;

// The engine stand-in keeps one scene for the whole process, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class DeckTests {
	[Fact]
	public void Deck_holds_its_own_copies_and_counts_them() {
		scr_deck deck = new GameObject("scr_Deck").AddComponent<scr_deck>();
		deck.deck_count = new GameObject("Deck Count").AddComponent<TextMeshProUGUI>();
		GameObject prefab = new GameObject("Ore");

		deck.AddCardToDeck(prefab);
		deck.AddCardToDeck(prefab);
		Assert.Equal(2, deck.GetDeck().Count);
		Assert.NotSame(deck.deck[0], deck.deck[1]);
		Assert.DoesNotContain(prefab, deck.deck);
		Assert.Equal("2", deck.deck_count.text);

		GameObject kept = deck.deck[1];
		deck.RemoveCardFromDeck(deck.deck[0]);
		Assert.Equal(new[] { kept }, deck.deck);
		Assert.Equal("1", deck.deck_count.text);

		// The prefab itself was never stored, so removing it changes neither the list nor the
		// count.
		deck.RemoveCardFromDeck(prefab);
		Assert.Equal(new[] { kept }, deck.deck);
		Assert.Equal("1", deck.deck_count.text);

		deck.DeleteDeck();
		Assert.Empty(deck.GetDeck());
		Assert.Equal("0", deck.deck_count.text);
	}
}
