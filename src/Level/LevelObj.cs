/*
 * Component whose Start and Update are empty, adding no behaviour of its own.
 */
using UnityEngine;
public class LevelObj : MonoBehaviour
{
    public LevelObj() { }
    void Start()
    {

    }


    void Update()
    {

    }
}
