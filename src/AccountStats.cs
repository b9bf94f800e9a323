/*
 * Holds a fixed list of nicknames; MoneyContAnim picks one at random, using Random.Range over the
 * list's length, as the account name shown when a money target is collected.
 */
using UnityEngine;
public class AccountStats : MonoBehaviour
{

    public string[] NickNames = new string[] { "TRiBex",
        "Anjelo777",
        "DaBekka",
        "TheBlowingPearl",
        "NicksonG",
        "Nagebatel726",
        "<lox>",
        "sherlock Holms_007",
        "zeus04",
        "BitBoy93",
        "HyperWarrior",
        "YourMom_764",
        "MonkeyKing09",
        "TheBekka",
        "Glow_D",
        "X_warrior",
        "Hehe",
        "Knight_02",
        "Knoght",
        "ProGamer007"};
    // Start is called before the first frame update
    void Start()
    {

    }
}
