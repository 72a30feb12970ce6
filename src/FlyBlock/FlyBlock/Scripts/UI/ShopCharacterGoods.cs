/*
 * Holds a shop entry's character type and button, both set in the Inspector, and an init entry
 * point taking whether the character is in use.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopCharacterGoods : MonoBehaviour {

    [SerializeField]
    private GameDeclare.ECharacterType m_characterType;

    [SerializeField]
    private Button m_btn;


    public void initCharacter(bool isUsed) {


        if (isUsed == false) {

        }
    }
}
