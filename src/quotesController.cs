/*
 * Shows one randomly chosen quote or cost figure in a UI Text; the pick is made once in Start and
 * the text is not set again by this script.
 */
using UnityEngine;
using UnityEngine.UI;

public class quotesController : MonoBehaviour {
    /// <summary>
    /// The drawn index, only read in Start.
    /// </summary>
    int i;
    /// <summary>
    /// Target label; it has to be assigned before Start runs, since every branch writes to its
    /// text.
    /// </summary>
    public Text quotes;

    // Use this for initialization
    void Start() {
        // The integer overload of Random.Range leaves out its upper bound, so i falls in 0 to 24
        // and exactly one of the 25 branches below matches.
        i = Random.Range(0, 25);
        if (i == 0) {
            quotes.text = "\"In war there is no prize for the runner-up.\"";
        }
        if (i == 1) {
            quotes.text = "\"Cost of a single F22 Raptor: $135 million\"";
        }
        if (i == 2) {
            quotes.text = "\"Death is nothing, but to live defeated and inglorious is to die daily.\"";
        }
        if (i == 3) {
            quotes.text = "\"He who fears being conquered is sure of defeat.\"";
        }
        if (i == 4) {
            quotes.text = "\"You must not fight too often with one enemy, or you will teach him all your art of war.\"";
        }
        if (i == 5) {
            // The trailing newline leaves an empty line under the quote, as in case 20.
            quotes.text = "\"History will be kind to me for I intend to write it.\"\n";
        }
        if (i == 6) {
            quotes.text = "\"Our greatest glory is not in never failing, but in rising up every time we fail.\"";
        }
        if (i == 7) {
            quotes.text = "\"A hero is no braver than an ordinary man, but he is brave five minutes longer.\"";
        }
        if (i == 8) {
            quotes.text = "\"Better to fight for something than live for nothing.\"";
        }
        if (i == 9) {
            quotes.text = "\"Courage is fear holding on a minute longer.\"";
        }
        if (i == 10) {
            quotes.text = "\"Never interrupt your enemy when he is making a mistake.\"";
        }
        if (i == 11) {
            quotes.text = "\"All warfare is based on deception.\"";
        }
        if (i == 12) {
            quotes.text = "\"He conquers who endures.\"";
        }
        if (i == 13) {
            quotes.text = "\"Incoming fire has the right of way.\"";
        }
        if (i == 14) {
            quotes.text = "\"Cost of a single B2 Bomber: $2.2 Billion\"";
        }
        // Cases 15 and 16 set the same text, as do 18 and 19, so each of those two quotes comes up
        // with chance 2/25 while every other line has 1/25.
        if (i == 15) {
            quotes.text = "\"Aim towards the Enemy.\"\n— Instruction printed on US Rocket Launcher";
        }
        if (i == 16) {
            quotes.text = "\"Aim towards the Enemy.\"\n— Instruction printed on US Rocket Launcher";
        }
        if (i == 17) {
            quotes.text = "\"Cost of a single Javelin Missile: $80,000\"";
        }
        if (i == 18) {
            quotes.text = "\"If the enemy is in range, so are you.\"";
        }
        if (i == 19) {
            quotes.text = "\"If the enemy is in range, so are you.\"";
        }
        if (i == 20) {
            quotes.text = "\"A leader leads by example, not by force.\"\n";
        }
        if (i == 21) {
            quotes.text = "\"Cost of a single Tomahawk cruise Missile: $900,000\"";
        }
        if (i == 22) {
            quotes.text = "\"If at first you don't succeed, call an air strike.\"";
        }
        if (i == 23) {
            quotes.text = "\"An eye for an eye makes the whole world blind.\"";
        }
        if (i == 24) {
            // Widening the Range bounds without adding branches would leave the label's text
            // unchanged for the new values.
            quotes.text = "\"A man who would not risk his life for something does not deserve to live.\"";
        }
    }

    // Update is called once per frame
    void Update() {

    }
}
