/*
 * Makes a door that opens when tapped, but only after FlgOk has set ClearFlg; before that, taps do
 * nothing. A mouse-down starts DoorMove, which plays a sound, hides the KeyHole object and shows
 * both door halves open. After one second it enables ClearObj's collider.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Door : MonoBehaviour {
    GameObject           Manager;
    GameObject           BtnManager;
    GameObject           ClearObj;
    CharacterManager     CM;
    
    bool                 ClearFlg;
    public tk2dSprite[]  DoorSprite;
    int                  StageNo;
    
    void Start ()
    {
        // Reads the stage number from the scene name after its first two characters, so "st1"
        // gives 1. A shorter or non-numeric name throws.
        StageNo         = System.Int32.Parse(Application.loadedLevelName.Substring(2));
        
        Manager         = GameObject.Find( "Manager" );
        BtnManager      = GameObject.Find( "BtnManager" );
        // GameObject.Find only returns active objects, so ClearObj must be active when Start runs.
        ClearObj        = GameObject.Find( "ClearObj" );
        CM              = GameObject.Find( "CharacterManager" ).GetComponent< CharacterManager >();
    }
    
    void OnMouseDown()
    {
        StartCoroutine("DoorMove");
    }
    
    IEnumerator DoorMove()
    {
        if( ClearFlg == true )
        {	
            Singleton<SoundManager>.Instance.PlaySE("ドアが開く音");
            if(GameObject.Find("KeyHole"))
            {
                GameObject.Find("KeyHole").SetActive(false);
            }

            // Turning off the door's own collider stops further mouse-downs from replaying the
            // opening.
            collider.enabled            = false;
            
            DoorSprite[ 0 ].SetSprite( "5_door_open" );
            DoorSprite[ 1 ].SetSprite( "5_door_open" );
            
			yield return new WaitForSeconds( 1.0f );
			ClearObj.collider.enabled = true;
        }
    }
    
    public void FlgOk()
    {
        ClearFlg = true;
    }
}
