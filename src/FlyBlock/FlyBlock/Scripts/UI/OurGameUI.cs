/*
 * Panel that opens a fixed store page through Application.OpenURL and animates itself in on enable
 * and out on close, deactivating one second after the "close" animation starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class OurGameUI : MonoBehaviour {


    [SerializeField]
    private Animator m_animator;

    public void openPathURL() {

        string url = "https://play.google.com/store/apps/details?id=com.almeza.pathpursuit2";
        Application.OpenURL(url);
    }

    public void closeUI() {
        m_animator.Play("close", 0, 0);
        StartCoroutine(closeShopUI(1));
    }
    private IEnumerator closeShopUI(float time) {
        yield return new WaitForSeconds(time);
        this.gameObject.SetActive(false);
    }

    private void OnEnable() {
        m_animator.Play("open", 0, 0f);
    }
}
