using System.Collections.Generic;
using UnityEngine;

namespace slots {
/// <summary>
/// Holds the odds entries used by the card picker.
/// </summary>
public class scr_odds : MonoBehaviour {
    //kept in seperate script for easier changing

	// The Top is where we can set the values that will show up in the inspector.
	// IF YOU USE PUBLIC VARIABLES, ANNOUNCE IT TO OTHER PEOPLE ON YOUR TEAM! SOMEONE MIGHT ACCIDENTALLY CHANGE THE SAME VARIABLE 
	// A public struct is a variable type that can hold a group of other variable types inside it, they must be written like this:
	[System.Serializable]
	public struct picking_odds{
		/// <summary>
		/// The entry's chances apply once the round count is above this value. Entries must be in
		/// ascending order of round.
		/// </summary>
		public int round;
		public int common_chance;
		public int uncommon_chance;
		public int rare_chance;
		public int very_rare_chance;
	}
	// this creates a list of odds; each entry holds the round from which its chances apply
    [SerializeField]
	public List<picking_odds> pick_odds;

    // Start is called before the first frame update
    void Start() {
        
    }

    // Update is called once per frame
    void Update() {
        
    }
}
}
