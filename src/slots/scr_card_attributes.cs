using UnityEngine;

namespace slots {
// Holds the attributes of a single card; attach it as a Component to each card object.
public class scr_card_attributes : MonoBehaviour {
	// The Top is where we can set the values that will show up in the inspector.
	// IF YOU USE PUBLIC VARIABLES, ANNOUNCE IT TO OTHER PEOPLE ON YOUR TEAM! SOMEONE MIGHT ACCIDENTALLY CHANGE THE SAME VARIABLE 
	// A public struct is a variable type that can hold a group of other variable types inside it, they must be written like this:

	// this structure or struct/card_attributes is being given public variables to control every card you have
	[System.Serializable]
	public struct card_type{
		/// <summary>
		/// This name is the key for every lookup: card interactions switch on it and the card list
		/// finds cards by it, so it must match exactly.
		/// </summary>
		public string name;
		public GameObject icon;
		public Rarity_enum rarity;
		public Type_enum type;
		public int value;
		public int secondary_value;
		public int round_value;
		public int stored_value;
		/// <summary>
		/// Cards with lower priority act first each round, because interactions are ordered
		/// ascending by this value.
		/// </summary>
		public int priority;
		[HideInInspector]
		public bool is_stored_value_pop;
		public int range;
		public string card_text;
		[HideInInspector]
		public int unique_id;
		[HideInInspector]
		public int fail_count;
		[HideInInspector]
		public bool is_removed;
		public enum Rarity_enum{ common, uncommon, rare, very_rare };
		public enum Type_enum{ mineral, gem, war, gatherer, farm, farm_material, food, evil, greed, blank };
	}
    public card_type card_attributes;

	void Start() {
	}

	void Update() {
		
	}
}
}
