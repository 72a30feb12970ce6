/*
 * Holds a disc roll direction set in the inspector; Start and Update are empty.
 */
using UnityEngine;

public class PathPoint : MonoBehaviour
{
    [SerializeField]
    protected GameDeclare.EDiscRollDir m_rollDir;
    public PathPoint()
    {
    }
    void Start()
    {

    }


    void Update()
    {

    }
}
