/*
 * Runs one spin of a slot-machine grid drawn from a deck that another component owns, then scores
 * it and reports what was added to the deck. Start_Spin sends the previous grid's objects back
 * under deck_location. It destroys their value labels and any object no longer in the deck. It
 * then pads a copy of the deck with blank instances and draws cards into the grid at random
 * without replacement. The grid goes to the interaction component first, then to CountValues,
 * which labels and scores each slot. CountValues also starts timed coroutines that update the
 * running total and show the pick button. ShowDeckChanges fills a grid of text cells with counts
 * of this round's added cards.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace slots
{
    public class scr_spin : MonoBehaviour
    {        
        public int max_deck_size;
        public GameObject obj_deck;
        /// <summary>
        /// Re-read from scr_deck every frame in Update, so Start_Spin draws from the deck's current
        /// contents.
        /// </summary>
        List<GameObject> arr_deck;
        public int slot_rows;
        public int slot_columns;

        public GameObject ui_slot_machine;
        public List<GameObject> slot_machine_deck = new List<GameObject>();

        public GameObject spin_button;
        public GameObject pick_button;
        public GameObject blank;
        public GameObject card_picker_obj;
        public GameObject card_interaction_obj;

        public TextMeshProUGUI round_value_txt;
        public TextMeshProUGUI total_value_txt;
        /// <summary>
        /// Running score across all spins; only AddToTotalValue changes it.
        /// </summary>
        int total_value=0;
        public List<GameObject> temp_list_slots = new List<GameObject>();

        public GameObject value_obj;
        public Transform deck_location;
        public List<GameObject> deck_changed_grid = new List<GameObject>();
        public TMP_SpriteAsset spr_asset;

        void Start()
        {
            arr_deck = obj_deck.GetComponent<scr_deck>().GetDeck();
            UnityEngine.Random.InitState(System.Environment.TickCount);
        }

        void Update()
        {
            arr_deck = obj_deck.GetComponent<scr_deck>().GetDeck();
        }

        public void Start_Spin()
        {
            // A copy, so that RemoveAt during the draw never shrinks the deck list itself.
            List<GameObject> temp_deck = new List<GameObject>(arr_deck);
            foreach (GameObject slot_at_index in slot_machine_deck)
            {
                slot_at_index.transform.SetParent(deck_location, false);
                // These children are the value labels CountValues created last spin; without this,
                // labels would stack up on reused cards.
                foreach (Transform child in slot_at_index.transform)
                    Destroy(child.gameObject);
                // Blanks are made anew each spin and removed cards are out of the deck, so both go.
                if (!arr_deck.Contains(slot_at_index))
                    Destroy(slot_at_index);
            }
            slot_machine_deck.Clear();

            spin_button.SetActive(false);
            round_value_txt.text = "0";
            
            // For example, a 3 by 5 grid with 12 cards gets 3 blanks. If the deck already has more
            // cards than cells, no blanks are made and the extra cards are simply not drawn.
            while (temp_deck.Count < slot_rows * slot_columns)
                temp_deck.Add(Instantiate(blank));
            
            for (int i = 0; i < slot_rows; i++)
            {
                for (int j = 0; j < slot_columns; j++)
                {
                    // Range with ints excludes the upper bound, and the pick is removed below, so
                    // each object fills at most one cell. Cells are filled row by row, so the cell
                    // for row i, column j is at index i * slot_columns + j.
                    int rand = UnityEngine.Random.Range(0, temp_deck.Count);
                    slot_machine_deck.Add(temp_deck[rand]);
                    slot_machine_deck[slot_machine_deck.Count - 1].transform.SetParent(ui_slot_machine.transform, false);
                    // Only objects without an Image get one, and its sprite is taken from the
                    // card's icon SpriteRenderer; objects that already have an Image keep their
                    // sprite.
                    if (slot_machine_deck[slot_machine_deck.Count - 1].GetComponent<Image>() == null)
                    {
                        slot_machine_deck[slot_machine_deck.Count - 1].AddComponent<Image>();
                        slot_machine_deck[slot_machine_deck.Count - 1].GetComponent<Image>().sprite = temp_deck[rand].GetComponent<scr_card_attributes>().card_attributes.icon.GetComponent<SpriteRenderer>().sprite;
                    }
                    temp_deck.RemoveAt(rand);
                    print("I = " + i);
                    print("J = " + j);
                }
            }
            // Runs before CountValues, so any attribute changes this call makes are included in
            // this spin's score.
            card_interaction_obj.GetComponent<scr_card_interactions>().check_interactions(slot_machine_deck, slot_rows, slot_columns);
            CountValues();
            ShowDeckChanges();
        }

        void CountValues()
        {            
            //round value
            int round_value = 0;
            //card values
            List<GameObject> card_text_temp = new List<GameObject>();
            int count = 0;
            foreach (GameObject slot_at_index in slot_machine_deck)
            {
                bool is_popping_round_value = false;
                int tooltip_value = 0;
                // Each label is parented to its slot, sized to match it and shifted right by a
                // third of the slot's width.
                card_text_temp.Add(Instantiate(value_obj, slot_at_index.transform));
                card_text_temp[count].GetComponent<RectTransform>().sizeDelta = slot_at_index.GetComponent<RectTransform>().sizeDelta;
                card_text_temp[count].GetComponent<RectTransform>().anchoredPosition = card_text_temp[count].GetComponent<RectTransform>().anchoredPosition + new Vector2(slot_at_index.GetComponent<RectTransform>().sizeDelta.x / 3, 0);
                card_text_temp[count].GetComponent<TextMeshProUGUI>().fontSize = 16;
                // The base value always counts, while round_value and stored_value are used once
                // and then zeroed. For example, value 2 with round_value 3 shows a cyan "+ 5", and
                // the next spin adds only 2.
                tooltip_value += slot_at_index.GetComponent<scr_card_attributes>().card_attributes.value;
                //add to round value
                if (slot_at_index.GetComponent<scr_card_attributes>().card_attributes.round_value > 0)
                {
                    is_popping_round_value = true;
                    tooltip_value += slot_at_index.GetComponent<scr_card_attributes>().card_attributes.round_value;
                    slot_at_index.GetComponent<scr_card_attributes>().card_attributes.round_value = 0;
                }
                //add stored value if card can pop
                if (slot_at_index.GetComponent<scr_card_attributes>().card_attributes.is_stored_value_pop && slot_at_index.GetComponent<scr_card_attributes>().card_attributes.stored_value > 0)
                {
                    is_popping_round_value = true;
                    tooltip_value += slot_at_index.GetComponent<scr_card_attributes>().card_attributes.stored_value;
                    slot_at_index.GetComponent<scr_card_attributes>().card_attributes.stored_value = 0;
                    slot_at_index.GetComponent<scr_card_attributes>().card_attributes.is_stored_value_pop = false;
                }
                if (is_popping_round_value)
                {
                    card_text_temp[count].GetComponent<TextMeshProUGUI>().color = Color.cyan;
                    card_text_temp[count].GetComponent<TextMeshProUGUI>().fontSize = 18;
                }
                card_text_temp[count].GetComponent<TextMeshProUGUI>().text = "+ " + tooltip_value;
                round_value += tooltip_value;
                count++;
            }
            round_value_txt.text = round_value.ToString();
            // Both coroutines start in the same frame. The total updates after one second and the
            // pick button appears after two. The spin button hidden at the start of the spin is
            // not shown again here.
            StartCoroutine(AddToTotalValue(round_value));
            StartCoroutine(StartPicking());
        }

        void ShowDeckChanges()
        {
            List<GameObject> cards_added = card_interaction_obj.GetComponent<scr_card_interactions>().cards_added_round;
            // Names are lowercased to match sprite names in spr_asset. Every card whose name maps
            // to the same sprite index is counted together. For example, added cards A, A, B give
            // "+ 2" with A's sprite in cell 0 and "+ 1" with B's sprite in cell 1.
            IEnumerable<GameObject> cards_added_distinct = cards_added.Distinct();
            List<int> indexes = new List<int>();
            foreach (GameObject card in cards_added_distinct)
            {
                indexes.Add(spr_asset.GetSpriteIndexFromName(card.GetComponent<scr_card_attributes>().card_attributes.name.ToLower()));
            }
            for (int i = 0; i < indexes.Count; i++)
            {
                int cnt = 0;
                foreach (GameObject card in cards_added)
                {
                    if (spr_asset.GetSpriteIndexFromName(card.GetComponent<scr_card_attributes>().card_attributes.name.ToLower()) == indexes[i])
                    {
                        cnt++;
                    }
                }
                // The sprite tag makes TextMeshPro draw that icon from its sprite asset.
                // deck_changed_grid needs at least as many cells as there are indexes, and cells
                // past that keep their old text until ClearDeckChangedGrid runs.
                deck_changed_grid[i].GetComponent<TextMeshProUGUI>().text  = "+ " + cnt + "   <sprite=" + indexes[i] + ">";
            }
        }

        IEnumerator AddToTotalValue(int value)
        {
            yield return new WaitForSeconds(1f);
            total_value += value;
            total_value_txt.text = total_value.ToString();
        }

        IEnumerator StartPicking()
        {
            yield return new WaitForSeconds(2f);

            pick_button.SetActive(true);
        }
        /// <summary>
        /// Empties every cell, so the next ShowDeckChanges leaves no counts from an earlier round.
        /// </summary>
        public void ClearDeckChangedGrid()
        {
            foreach (GameObject cell in deck_changed_grid)
            {
                cell.GetComponent<TextMeshProUGUI>().text = null;
            }
        }
    }
}
