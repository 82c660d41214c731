using System.Collections.Generic;
using UnityEngine;

namespace slots {
// Holds every card in the game and sorts them by rarity
public class scr_card_list : MonoBehaviour {
	// The Top is where we can set the values that will show up in the inspector.
	// IF YOU USE PUBLIC VARIABLES, ANNOUNCE IT TO OTHER PEOPLE ON YOUR TEAM! SOMEONE MIGHT ACCIDENTALLY CHANGE THE SAME VARIABLE 
	public List<GameObject> card_list;
	
	[HideInInspector]
	public List<GameObject> common_card_list;
	[HideInInspector]
	public List<GameObject> uncommon_card_list;
	[HideInInspector]
	public List<GameObject> rare_card_list;
	[HideInInspector]
	public List<GameObject> very_rare_card_list;

	// Awake runs when the gameObject is loaded, before any Start() is called,
	// so the rarity lists are filled before other scripts ask for them
	void Awake()
	{
		// Every card must have exactly one rarity, and cards are added in card_list order, so
		// lists grow if Awake runs again.
		foreach (GameObject card in card_list){
			switch(card.GetComponent<scr_card_attributes>().card_attributes.rarity){
				case scr_card_attributes.card_type.Rarity_enum.common:
					common_card_list.Add(card);
					break;
				case scr_card_attributes.card_type.Rarity_enum.uncommon:
					uncommon_card_list.Add(card);
					break;
				case scr_card_attributes.card_type.Rarity_enum.rare:
					rare_card_list.Add(card);
					break;
				case scr_card_attributes.card_type.Rarity_enum.very_rare:
					very_rare_card_list.Add(card);
					break;
			}
		}
	}
	//method that gets a card from our card list by its name
    public GameObject GetCard(string name){
		// Returns the first card with exactly this name, or null if there is none.
		return card_list.Find(x => x.GetComponent<scr_card_attributes>().card_attributes.name == name);
    }

    //method to return the list of cards;
    //   it returns a copy, so there is NO RISK of actually changing the list from contact with this method
    public List<GameObject> GetCardList(){
        // A shallow copy: the list can be changed freely, but the card objects are shared.
        return new List<GameObject>(card_list);
		
    }

	//returns a copy of the list of the common cards
    public List<GameObject> GetCommonList(){
        return new List<GameObject>(common_card_list);
		
    }

	//returns a copy of the list of the uncommon cards
    public List<GameObject> GetUncommonList(){
        return new List<GameObject>(uncommon_card_list);
		
    }

	//returns a copy of the list of the rare cards
    public List<GameObject> GetRareList(){
        return new List<GameObject>(rare_card_list);
		
    }

	//returns a copy of the list of the very rare cards
    public List<GameObject> GetVeryRareList(){
		return new List<GameObject>(very_rare_card_list);
		
    }
	
    //method to return list of gems for mining card
    public List<GameObject> GetGems(){
        // Built fresh on every call, so a gem added to card_list later shows up on the next mining
        // roll.
        List<GameObject> gems_list = new List<GameObject>();
		foreach(GameObject card in card_list)
		{
			if(card.GetComponent<scr_card_attributes>().card_attributes.type == scr_card_attributes.card_type.Type_enum.gem)
			{
				gems_list.Add(card);
			}
		}
		return gems_list;
		
    }
}
}
