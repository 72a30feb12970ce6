/*
 * Level-finish panel buttons: start the next level and hide this panel, or open the shop.
 */
using UnityEngine;

public class LevelFinishPanel : MonoBehaviour {

    public void startNextLevel() {
        BattleLogic.Instance.nextLevel();

        this.gameObject.SetActive(false);
    }

    public void openShopUI() {
        UIMng.Instance.openShopUIPanel();
    }
}
