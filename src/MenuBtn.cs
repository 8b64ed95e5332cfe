/*
 * Leaves the current scene for a menu choice. HomeBtnGo and SelectBtnGo wait one second, then
 * menumove destroys the root Master object and loads Title or StageSelect. From the Collection
 * scene it always loads Title. Gohomesean loads Title at once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MenuBtn : MonoBehaviour
{
    public GameObject HomeBtn;
    public GameObject SelectBtn;

	void Start ()
	{
	}

	void Update ()
	{
	}
	
	IEnumerator HomeBtnGo()
	{
		yield return new WaitForSeconds( 1.0f );
        menumove( true );
	}

	IEnumerator SelectBtnGo()
	{
		yield return new WaitForSeconds( 1.0f );
        menumove( false );
	}
	
	void menumove( bool HomeBtnflg )
	{
        // A leading slash makes Find match only a root-level object named Master.
        Destroy(GameObject.Find("/Master"));

        if(Application.loadedLevelName == "Collection")
        {
            Application.LoadLevel( "Title" );
        }
        else
        {
        	GameObject.Find( "AdWebViewIcon" ).SendMessage( "iconDestory" );
          	if( HomeBtnflg == true )
          	{
                Application.LoadLevel( "Title" );
          	}
          	else
          	if( HomeBtnflg == false )
          	{
                Application.LoadLevel( "StageSelect" );
          	}
        }
	}

	void Gohomesean ()
	{	
        Application.LoadLevel( "Title" );
	}
}
