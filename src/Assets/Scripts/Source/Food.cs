using UnityEngine;

public class Food : MonoBehaviour {

    public GameDeclare.EFoodType m_type;
    public Sprite m_sprite_raw = null;
    public Sprite m_sprite_cooked = null;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
