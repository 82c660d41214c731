using System.Collections.Generic;
using UnityEngine;
using TMPro;
using UnityEngine.UI; //the "using" statements at the top of the script give us access to components/code that other people have created in unity

namespace slots {
// script to pick one of 3 cards after spin to get in deck
public class scr_card_picker : MonoBehaviour {
	// The Top is where we can set the values that will show up in the inspector.
	// IF YOU USE PUBLIC VARIABLES, ANNOUNCE IT TO OTHER PEOPLE ON YOUR TEAM! SOMEONE MIGHT ACCIDENTALLY CHANGE THE SAME VARIABLE 
	public GameObject card_template;

	//positions the card templates are placed at
	public GameObject card_left_pos;
	public GameObject card_mid_pos;
	public GameObject card_right_pos;

	//bool to tell if picking is going on
	public bool is_picking;
	//where we get the cards list from
	public GameObject card_list_obj;
	public GameObject card_interaction_obj;
	public GameObject spin_obj;
	public GameObject odds_obj;
	public GameObject card_deck;
	
	//lists of cards, copied from the card list object, so we can iterate through them easily
	public List<GameObject> card_list;
	public List<GameObject> common_card_list;
	public List<GameObject> uncommon_card_list;
	public List<GameObject> rare_card_list;
	public List<GameObject> very_rare_card_list;


	//spin and pick buttons
	public GameObject spin_button;
	public GameObject pick_button;
	
	//used for creating 3 unqiue cards to pick
	private GameObject left_card_template;
	private GameObject mid_card_template;
	private GameObject right_card_template;
	
	private Button left_button;
	private Button mid_button;
	private Button right_button;
	
	public AudioClip snd_card_pick;
	public GameObject play_snd_obj;

	//how many turns you've done
	public int round_number;
	//odds of cards
	public int odds_list_index;

    // Start is called before the first frame update
    void Start() {
		//here to upate info once before it is used
        card_list_obj = GameObject.Find("_app");
		card_deck = GameObject.Find("scr_Deck");
		// These copies are taken once at Start, so later changes to the card list are not seen
		// here.
		card_list = card_list_obj.GetComponent<scr_card_list>().GetCardList();
		common_card_list = card_list_obj.GetComponent<scr_card_list>().GetCommonList();
		uncommon_card_list = card_list_obj.GetComponent<scr_card_list>().GetUncommonList();
		rare_card_list = card_list_obj.GetComponent<scr_card_list>().GetRareList();
		very_rare_card_list = card_list_obj.GetComponent<scr_card_list>().GetVeryRareList();
		// The first pick is offered straight away, before any spin.
		PickingTime();
    }

    public void PickingTime(){
		//Before a pick clear the card changed grid so that they don't show up in the start of next draw line
		spin_obj.GetComponent<scr_spin>().ClearDeckChangedGrid();
		card_interaction_obj.GetComponent<scr_card_interactions>().cards_added_round.Clear();
		card_interaction_obj.GetComponent<scr_card_interactions>().cards_removed_round.Clear();
		// Both buttons stay hidden until a card is chosen, so the player cannot spin during a
		// pick.
		spin_button.SetActive(false);
		pick_button.SetActive(false);
		//card template with randomized cards to choose
		left_card_template = Instantiate(card_template, card_left_pos.transform);
		mid_card_template = Instantiate(card_template, card_mid_pos.transform);
		right_card_template = Instantiate(card_template, card_right_pos.transform);

		//cards in order of rarity - a roll for each card
		GameObject left_card = RollCard();
		// Each slot rolls on its own, so the same card can appear in more than one slot.
		GameObject mid_card = RollCard();
		GameObject right_card = RollCard();
		// Fill out card text for the three cards in above templates
		FillCardTemplate(left_card_template, left_card);
		FillCardTemplate(mid_card_template, mid_card);
		FillCardTemplate(right_card_template, right_card);

		//assigns button to variable
		left_button = left_card_template.GetComponent<Button>();
		mid_button = mid_card_template.GetComponent<Button>();
		right_button = right_card_template.GetComponent<Button>();

		//add event listeners to buttons
		left_button.onClick.AddListener(delegate{OnCardSelect(left_card);});
		mid_button.onClick.AddListener(delegate{OnCardSelect(mid_card);});
		right_button.onClick.AddListener(delegate {OnCardSelect(right_card);});
		//iterates round
		round_number++;
	}

    //figures out what card you're going to roll
	private GameObject RollCard(){
		int roll_result = 0;
		GameObject card_result;

		List<scr_odds.picking_odds> odds_list = odds_obj.GetComponent<scr_odds>().pick_odds;
		// The index moves at most one step per roll and never moves back, so the rounds in the
		// odds entries must be in ascending order.
		if(odds_list.Count > odds_list_index+1)
		{
			if(round_number > odds_list[odds_list_index+1].round)
			{
				odds_list_index++;
			}
		}

		// The chances are cumulative limits. Example: with 60/25/10/5 the limits are 60, 85, 95
		// and 100.
		int common_chance = odds_obj.GetComponent<scr_odds>().pick_odds[odds_list_index].common_chance;
		int uncommon_chance = odds_obj.GetComponent<scr_odds>().pick_odds[odds_list_index].common_chance + 
			odds_obj.GetComponent<scr_odds>().pick_odds[odds_list_index].uncommon_chance;
		int rare_chance = odds_obj.GetComponent<scr_odds>().pick_odds[odds_list_index].common_chance + 
			odds_obj.GetComponent<scr_odds>().pick_odds[odds_list_index].uncommon_chance + 
			odds_obj.GetComponent<scr_odds>().pick_odds[odds_list_index].rare_chance;
		int very_rare_chance = odds_obj.GetComponent<scr_odds>().pick_odds[odds_list_index].common_chance + 
			odds_obj.GetComponent<scr_odds>().pick_odds[odds_list_index].uncommon_chance + 
			odds_obj.GetComponent<scr_odds>().pick_odds[odds_list_index].rare_chance + 
			odds_obj.GetComponent<scr_odds>().pick_odds[odds_list_index].very_rare_chance;

		//roll a random number between 1 and the sum of all chances
		roll_result = UnityEngine.Random.Range(1,(very_rare_chance+1));

		if (roll_result <= common_chance){
			//pick a common card and assign it to card result, which we are going to return
			roll_result = UnityEngine.Random.Range(0,common_card_list.Count);
			card_result = common_card_list[roll_result];
		} else if (roll_result <= uncommon_chance && roll_result > common_chance){
			roll_result = UnityEngine.Random.Range(0,uncommon_card_list.Count);
			card_result = uncommon_card_list[roll_result];
		} else if (roll_result <= rare_chance && roll_result > uncommon_chance){
			roll_result = UnityEngine.Random.Range(0,rare_card_list.Count);
			card_result = rare_card_list[roll_result];
		} else if (roll_result <= very_rare_chance && roll_result > rare_chance){
			roll_result = UnityEngine.Random.Range(0,very_rare_card_list.Count);
			card_result = very_rare_card_list[roll_result];
		} else {
			roll_result = UnityEngine.Random.Range(0,common_card_list.Count);
			card_result = common_card_list[roll_result];
		}
		return card_result;
	}

	//method to fill out card template based on the card's attributes
	private void FillCardTemplate(GameObject template, GameObject card){
		TextMeshProUGUI[] text_list = template.GetComponentsInChildren<TextMeshProUGUI>(); //finds the text components on the card
		scr_card_attributes.card_type _card_attributes = card.GetComponent<scr_card_attributes>().card_attributes;
		// changes the text of each text object depending on its name
		foreach(TextMeshProUGUI text in text_list){
			// Text fields are matched by the name of their GameObject, so the child objects in the
			// template prefab must use these exact names.
			if(text.gameObject.name == "Card Text"){
				text.text = _card_attributes.card_text;
			}
			else if(text.gameObject.name == "Card Rarity"){
				text.text = _card_attributes.rarity.ToString();
			}
			else if(text.gameObject.name == "Card Name"){
				text.text = _card_attributes.name;
			}
			else if(text.gameObject.name == "Innate Value"){
				text.text = _card_attributes.value.ToString();
			}
		}
		// puts the card's icon sprite on the template's card image
		Image[] image_list = template.GetComponentsInChildren<Image>();
		foreach(Image image in image_list){
			if(image.gameObject.name == "Card Image"){
				// The icon must carry a SpriteRenderer, because the sprite is taken from that
				// component.
				image.sprite = _card_attributes.icon.GetComponent<SpriteRenderer>().sprite;
			}
		}
	}

	//when you pick one method
	private void OnCardSelect(GameObject card){
		//plays sound
		play_snd_obj.GetComponent<scr_play_sound>().PlaySoundAtVolume(snd_card_pick,0.5f);
		//adds card to deck
		card_deck.GetComponent<scr_deck>().AddCardToDeck(card);
		//removes stragling card in game
		RemoveCards();
		//lets player spin again
		spin_button.SetActive(true);
	}

	//Removes the cards from the pick
	private void RemoveCards(){
		Destroy(left_card_template);
		Destroy(mid_card_template);
		Destroy(right_card_template);
	}
}
}
