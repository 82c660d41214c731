using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

namespace slots {
// The script that defines card interactions
public class scr_card_interactions : MonoBehaviour {
	public GameObject deck_obj;
	public GameObject card_list_obj;
	//creates a list that can hold GameObjects
	public List<GameObject> slot_machine_deck;
	public GameObject draw_line_obj;

	public List<GameObject> cards_added_round;
	public List<GameObject> cards_removed_round;

	// runs at start of scene load
	void Start() {
		//finds the object named "_app" in the hierarchy, which holds the card list
		card_list_obj = GameObject.Find("_app");
	}

    /// <summary>
    /// cards must be the grid in row-major order, rows times columns long. Every card acts once, in
    /// priority order, so a card removed earlier in the pass still gets its own turn.
    /// </summary>
    public void check_interactions(List<GameObject>cards, int rows, int columns){
		//creates "ordered_card_list" using LINQ ("Language INtegrated Query"),
		//sorting the cards by the "priority" in their scr_card_attributes and turning the result into a List
		List<GameObject> ordered_card_list = cards.OrderBy(x => x.GetComponent<scr_card_attributes>().card_attributes.priority).
														ToList();

		//This card's priority determines which card gets checked first
		// foreach checks each card inside the ordered list within the context of the slot machine
		foreach (GameObject card in ordered_card_list){
			//get a list of cards in range
			List<GameObject> cards_in_range = ReturnCardsInRange(cards, cards.IndexOf(card), card.GetComponent<scr_card_attributes>().card_attributes.range,
			rows, columns);
			// Behaviour is chosen by card name, and names with no case here do nothing.
			switch(card.GetComponent<scr_card_attributes>().card_attributes.name)
			{
				case "Soldier":
					//for each loop that gets the cards in neighbor range and checks for attacks
					foreach(GameObject neighbor_card in cards_in_range){
						if(neighbor_card.GetComponent<scr_card_attributes>().card_attributes.type == scr_card_attributes.card_type.Type_enum.evil){
							draw_line_obj.GetComponent<scr_draw_line>().DrawLineBetweenUIObjects(card,neighbor_card);
							neighbor_card.GetComponent<Image>().color = Color.red;
							if(!neighbor_card.GetComponent<scr_card_attributes>().card_attributes.is_removed)
							{
								RemoveCard(neighbor_card);
							}
						}
						else if(neighbor_card.GetComponent<scr_card_attributes>().card_attributes.type == scr_card_attributes.card_type.Type_enum.greed){
							draw_line_obj.GetComponent<scr_draw_line>().DrawLineBetweenUIObjects(card,neighbor_card);
							neighbor_card.GetComponent<Image>().color = Color.red;
							if(!neighbor_card.GetComponent<scr_card_attributes>().card_attributes.is_removed)
							{
								RemoveCard(neighbor_card);
							}
							// This flag is set even when the card had already been removed earlier
							// in the round.
							neighbor_card.GetComponent<scr_card_attributes>().card_attributes.is_stored_value_pop = true;
						}
					}
					break;
				case "Dwarf":
					//for each loop that gets the cards in neighbor range and checks for minerals
					foreach(GameObject neighbor_card in cards_in_range){
						if(neighbor_card.GetComponent<scr_card_attributes>().card_attributes.type == scr_card_attributes.card_type.Type_enum.mineral){
							draw_line_obj.GetComponent<scr_draw_line>().DrawLineBetweenUIObjects(card,neighbor_card);
							neighbor_card.GetComponent<Image>().color = Color.red;
							if(!neighbor_card.GetComponent<scr_card_attributes>().card_attributes.is_removed)
							{
								RemoveCard(neighbor_card);
							}
							// A gem is rolled for every mineral that is hit, but only Ore and
							// Large Ore use the result.
							GameObject gem = MineOre();
							if(neighbor_card.GetComponent<scr_card_attributes>().card_attributes.name == "Ore")
							{
								if(gem != null)
								{
									GenerateCard(gem);
								}
								else
								{
									neighbor_card.GetComponent<scr_card_attributes>().card_attributes.round_value = 
									neighbor_card.GetComponent<scr_card_attributes>().card_attributes.secondary_value;
									print("Gained: " + neighbor_card.GetComponent<scr_card_attributes>().card_attributes.round_value);
								}
							}
							else if(neighbor_card.GetComponent<scr_card_attributes>().card_attributes.name == "Large Ore")
							{
								if(gem != null)
								{
									GenerateCard(gem);
									// Large Ore gives two copies of the same rolled gem.
									GenerateCard(gem);
								}
								else
								{
									neighbor_card.GetComponent<scr_card_attributes>().card_attributes.round_value = 
									neighbor_card.GetComponent<scr_card_attributes>().card_attributes.secondary_value;
									print("Gained: " + neighbor_card.GetComponent<scr_card_attributes>().card_attributes.round_value);
								}
							}
						}
					}
					break;
				case "Bandit":
					//for each that gets cards in range and checks for attacks
					foreach(GameObject neighbor_card in cards_in_range){
						if(neighbor_card.GetComponent<scr_card_attributes>().card_attributes.type == scr_card_attributes.card_type.Type_enum.gem){
							draw_line_obj.GetComponent<scr_draw_line>().DrawLineBetweenUIObjects(card,neighbor_card);
							neighbor_card.GetComponent<Image>().color = Color.red;
							if(!neighbor_card.GetComponent<scr_card_attributes>().card_attributes.is_removed)
							{
								RemoveCard(neighbor_card);
							}
							// The Bandit keeps the stolen gem's value in its own stored value,
							// which adds up across rounds.
							card.GetComponent<scr_card_attributes>().card_attributes.stored_value += 
							neighbor_card.GetComponent<scr_card_attributes>().card_attributes.value;
						}
						else if(neighbor_card.GetComponent<scr_card_attributes>().card_attributes.type == scr_card_attributes.card_type.Type_enum.food){
							draw_line_obj.GetComponent<scr_draw_line>().DrawLineBetweenUIObjects(card,neighbor_card);
							neighbor_card.GetComponent<Image>().color = Color.red;
							if(!neighbor_card.GetComponent<scr_card_attributes>().card_attributes.is_removed)
							{
								RemoveCard(neighbor_card);
							}
							neighbor_card.GetComponent<scr_card_attributes>().card_attributes.round_value += 
							neighbor_card.GetComponent<scr_card_attributes>().card_attributes.secondary_value;
						}
					}
					break;
				case "Occult":
					//for each that gets cards in range and checks for other occult cards
					foreach(GameObject neighbor_card in cards_in_range){
						if(neighbor_card.GetComponent<scr_card_attributes>().card_attributes.name == "Occult"){
							draw_line_obj.GetComponent<scr_draw_line>().DrawLineBetweenUIObjects(card,neighbor_card);
							card.GetComponent<scr_card_attributes>().card_attributes.round_value++;
						}
					}
					break;
				case "Farmhand":
					//for each that gets cards in range and checks for seeds
					foreach(GameObject neighbor_card in cards_in_range){
						if(neighbor_card.GetComponent<scr_card_attributes>().card_attributes.name == "Seed"){
							draw_line_obj.GetComponent<scr_draw_line>().DrawLineBetweenUIObjects(card,neighbor_card);
							neighbor_card.GetComponent<scr_card_attributes>().card_attributes.fail_count++;
						}
					}
					break;
				case "Moonlit Mountain":
					GenerateCard("Dwarf");
					// Random.Range with ints excludes the maximum, so this gives 0 to 9 and Ore
					// comes up 1 time in 10.
					if(UnityEngine.Random.Range(0,10) == 1)
					{
						GenerateCard("Ore");
					}
					break;
				case "Seed":
					// Growth succeeds half the time. On a failure the counter rises, which pushes
					// the seed towards a different plant later.
					if(UnityEngine.Random.Range(0,2) == 1)
					{
						switch(card.GetComponent<scr_card_attributes>().card_attributes.fail_count)
						{
							case 0:
								RemoveCard(card);
							GenerateCard("Sunflower");
							break;
							case 1:
								RemoveCard(card);
								GenerateCard("Rose");
							break;
							case 2:
								RemoveCard(card);
								GenerateCard("Wheat");
							break;
							case 3:
								RemoveCard(card);
								GenerateCard("Corn");
							break;
							// Counts of 4 to 7 and anything above 8 have no case, so a successful
							// roll leaves the seed unchanged.
							case 8:
								RemoveCard(card);
								GenerateCard("Tree of Life");
							break;
						}
					}
					else
					{
						card.GetComponent<scr_card_attributes>().card_attributes.fail_count++;
					}
					break;
				case "Tree of Life":
					GenerateCard("Seed");
					break;
				case "Ore":
					break;
				case "Large Ore":
					break;
				case "Opal":
					break;
				case "Topaz":
					break;
				case "Ruby":
					break;
				case "Emerald":
					break;
				case "Diamond":
					break;
			}
		}

    }

    //creating returning list of cards
    List<GameObject> ReturnCardsInRange(List<GameObject> cards, int position, int range, int rows, int columns){
		//create temporary list
		List<GameObject> result = new List<GameObject>();
		// check if there is a row above the position
		if(position - columns >= 0){
			result.Add(cards[position - columns]);
			// position % columns is 0 in the leftmost column, so there is no left neighbour above.
			// Example, with 5 columns: position 5 skips index -1+5=4.
			if(position % columns != 0){
				result.Add(cards[position - columns - 1]);
			}
			// This is true when the next cell starts a new row, which means the current card is in
			// the rightmost column.
			if((position - columns + 1) % columns != 0){
				result.Add(cards[position - columns + 1]);
			}
		}
		// check if there is a row below the position
		if(position + columns < cards.Count){
			result.Add(cards[position + columns]);
			if(position % columns != 0){
				result.Add(cards[position + columns - 1]);
			}
			if((position + columns + 1) % columns != 0){
				result.Add(cards[position + columns + 1]);
			}
		}
		// check the card to the left of the position
		if(position % columns != 0 && position - 1 >= 0){
			result.Add(cards[position - 1]);
		}
		// check the card to the right of the position
		if((position + 1) % columns != 0){
			result.Add(cards[position + 1]);
		}

		//return the result
		return result;
	}

	// Rolls which gem, if any, is mined from an ore
	GameObject MineOre(){
		List<GameObject> gems = card_list_obj.GetComponent<scr_card_list>().GetGems();
		// The range is 0 to 100 inclusive. 0 to 39 gives no gem (40%), Opal 31%, Topaz 15%, Ruby
		// 10%, Emerald 4%, Diamond about 1%.
		int gem_chance = UnityEngine.Random.Range(0,101);
		if(gem_chance >= 40 && gem_chance <= 70)
		{
			// The match uses Contains, so any gem whose name includes this word can be found; the
			// first such gem in the list wins.
			return gems.Find(x => x.GetComponent<scr_card_attributes>().card_attributes.name.Contains("Opal"));
		}
		else if (gem_chance >= 71 && gem_chance <= 85)
		{
			return gems.Find(x => x.GetComponent<scr_card_attributes>().card_attributes.name.Contains("Topaz"));
		}
		else if (gem_chance >= 86 && gem_chance <= 95)
		{
			return gems.Find(x => x.GetComponent<scr_card_attributes>().card_attributes.name.Contains("Ruby"));
		}
		else if (gem_chance >= 96 && gem_chance <= 99)
		{
			return gems.Find(x => x.GetComponent<scr_card_attributes>().card_attributes.name.Contains("Emerald"));
		}
		else if (gem_chance == 100)
		{
			return gems.Find(x => x.GetComponent<scr_card_attributes>().card_attributes.name.Contains("Diamond"));
		}
		else
		{
			return null; //no gem was mined
		}
	}

	// Finds a card by name in our card list and gives it to the deck object to add the card,
	// and records it in the list of cards added this round
    void GenerateCard(string name){
        GameObject card_to_add = card_list_obj.GetComponent<scr_card_list>().GetCard(name);
        deck_obj.GetComponent<scr_deck>().AddCardToDeck(card_to_add);
        print("Added: " + card_to_add.name);
		cards_added_round.Add(card_to_add);
    }

	/// <summary>
	/// The given prefab is copied into the deck, so one gem object can be added more than once.
	/// </summary>
	void GenerateCard(GameObject card_to_add){
        deck_obj.GetComponent<scr_deck>().AddCardToDeck(card_to_add);
        print("Added: " + card_to_add.name);
		cards_added_round.Add(card_to_add);
    }

	void RemoveCard(GameObject card_to_remove){
        deck_obj.GetComponent<scr_deck>().RemoveCardFromDeck(card_to_remove);
		// The flag is set on the grid object passed in, which is what the interaction checks read.
		card_to_remove.GetComponent<scr_card_attributes>().card_attributes.is_removed = true;
        print("Destroyed: " + card_to_remove.name);
		cards_removed_round.Add(card_to_remove);
    }
}
}
