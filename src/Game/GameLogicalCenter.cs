/*
 * Keeps the chosen language globally and pushes it to every active multi-language image and text.
 * Also provides a scene singleton that starts, pauses, resumes and finishes a round by calling the
 * player, path, block, match and battle singletons in a fixed order. Starting and resuming replay
 * active particle systems, while pausing freezes them. Start builds the map from the configured
 * width and height counts.
 */
using UnityEngine;
using System.Collections.Generic;

using GameDeclare;

public static class GameGlobal
{
    public static void SetSysLan ( ELanguage lan )
    {
        // Stored first, so GetSysLan already returns the new value while components are switched.
        // FindObjectsOfType returns only active objects, so inactive ones are not updated here.
        sm_sysLan = lan;
        MultiLanImage[] allImages = GameObject.FindObjectsOfType<MultiLanImage>();
        for ( int i = 0; i < allImages.Length; i++ )
        {
            if ( allImages[i] == null )
            {
                continue;
            }
            allImages[i].changeLanguage( sm_sysLan );
        }
        MultiLanText[] allTexts = GameObject.FindObjectsOfType<MultiLanText>();
        for ( int i = 0; i < allTexts.Length; i++ )
        {
            if ( allTexts[i] == null )
            {
                continue;
            }
            allTexts[i].changeLanguage( sm_sysLan );
        }
    }

    public static ELanguage GetSysLan ()
    {
        return sm_sysLan;
    }


    private static ELanguage sm_sysLan = ELanguage.e_ch;


    public static float att_discPathLength { get; set; }
}



//---------------------------------------------

public class GameLogicalCenter : MonoBehaviour
{
    public static GameLogicalCenter Instance = null;

    public List<GameDeclare.EDiscAndBlockColor> m_useBlockColorList = new List<EDiscAndBlockColor>();

    /// <summary>
    /// Unlike gameContinue, starting initialises the disc path and places color blocks on the map
    /// before the match and battle managers start running.
    /// </summary>
    public void gameStart ()
    {
        PlayerCtrl.Instance.continueRun();
        DiscPath.Instance.init();
        BlockMng.Instance.initColorBlocksOnMap();
        MatchMng.Instance.startRun();
        BattleMng.Instance.startRun();

        continueParticle();
    }

    public void gamePause ()
    {
        PlayerCtrl.Instance.pauseRun();
        BlockMng.Instance.pauseRun();
        MatchMng.Instance.pauseRun();
        BattleMng.Instance.pauseRun();

        pauseParticle();
    }

    public void gameContinue ()
    {
        PlayerCtrl.Instance.continueRun();
        BlockMng.Instance.continueRun();
        MatchMng.Instance.continueRun();
        BattleMng.Instance.continueRun();

        continueParticle();
    }

    /// <summary>
    /// Finishing is the same as pausing; nothing else is torn down here.
    /// </summary>
    public void gameFinish ()
    {
        gamePause();
    }


    //pause effect
    private void pauseParticle ()
    {
        ParticleSystem[] allParticle = GameObject.FindObjectsOfType<ParticleSystem>();
        foreach ( var pas in allParticle )
        {
            // Passing true also pauses child particle systems.
            pas.Pause( true );
        }
    }

    //continue effect
    private void continueParticle ()
    {
        ParticleSystem[] allParticle = GameObject.FindObjectsOfType<ParticleSystem>();
        if ( allParticle.Length == 0 )
        {
            return;
        }
        foreach ( var pas in allParticle )
        {
            pas.Play( true );
        }
    }


    private void Awake ()
    {
        // A second instance logs an error and leaves the first one registered as Instance.
        if ( Instance != null )
        {
            Debug.LogError( "Instance != null" );
            return;
        }
        Instance = this;
    }

    private void Start ()
    {
        GameMap.Instance.genMap( 
            GameCfgInst.Instance.m_mapCfg.m_wc, 
            GameCfgInst.Instance.m_mapCfg.m_hc );
    }

    private void Update ()
    {
        
    }
}
