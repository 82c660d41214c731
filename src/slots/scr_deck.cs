using System.Collections.Generic;
using UnityEngine;
using TMPro;

namespace slots {
// "deck" for the cards to be placed in to
public class scr_deck : MonoBehaviour {
	//deck of cards
	public List<GameObject> deck;
	public TextMeshProUGUI deck_count; //label showing the number of cards in the deck
	//method to return list

	public List<GameObject> GetDeck(){
		return new List<GameObject>(deck);
	}

    //method to add a copy of the card to list
    public void AddCardToDeck(GameObject card){
		// Each added card is a new copy, so removing a card needs that exact copy and not its
		// prefab.
		deck.Add(Instantiate(card));
		deck_count.text = deck.Count.ToString();
    }

    public void RemoveCardFromDeck(GameObject card){
        // Remove uses object identity. If the object is not in the deck, nothing changes, but the
        // count label is still refreshed.
        deck.Remove(card);
		deck_count.text = deck.Count.ToString();
    }

	//method to delete deck
    public void DeleteDeck(){
		//clear the deck list
		deck.Clear(); 
		deck_count.text = deck.Count.ToString();
    }
}
}
