/*
 * Runs a three-slot item bar built from the scene objects UseItem1 to UseItem3; a slot counts as
 * occupied while its renderer is on. ItemGet hides a picked-up scene item, copies its sprite into
 * the first slot whose renderer is off, and records the names in PlayerPrefs. Tapping a shown slot
 * sends its sprite name to Manager and its slot number to BtnManager. UseItemViewDisable later
 * empties every slot holding a given name. SpriteName runs parallel to UseItemSprite by index.
 */
using System;
using System.Linq;
using UnityEngine;

public class ItemManager : MonoBehaviour
{
	GameObject          Manager;
    GameObject          BtnManager;
    BtnManager          BM;
    
    bool                ItemBoxFlg;
    string[]            SpriteName = new string[3];
    int                 StageItem;
    int                 ItemEmpty;
    int                 ItemBoxCnt;
    tk2dSprite[]        UseItemSprite = new tk2dSprite[3];
    GameObject[]        UseItemObj = new GameObject[3];
    string              ItemName;
    public bool         ResetBtn;
    
    void Awake()
    {
		// Awake runs before every Start in the loaded scene. With ResetBtn set, all PlayerPrefs
		// entries, including Crypt's, are gone before those methods run.
		if(ResetBtn == true)
		{
		    PlayerPrefs.DeleteAll();
		}
    }
    
	void Start()
	{
        Manager         = GameObject.Find( "Manager" );
        BtnManager      = GameObject.Find( "BtnManager" );
        BM              = GameObject.Find( "BtnManager" ).GetComponent< BtnManager >();
        
        for( int i = 0; i < UseItemSprite.Length; i++ )
        {
            // Find only sees active objects, so the slots must stay active and are hidden by
            // turning off their renderer instead.
            UseItemSprite[ i ] = GameObject.Find( "UseItem" + ( i + 1 ) ).GetComponent< tk2dSprite >();
            UseItemObj[ i ]    = GameObject.Find( "UseItem" + ( i + 1 ) );
        }
	}

	void Update ()
	{
        if( Input.touchCount != 0 )
        {
            Ray TapRay = Camera.main.ScreenPointToRay( Input.GetTouch( 0 ).position );
            RaycastHit HitRay;
            
            if( Physics.Raycast( TapRay, out HitRay, Mathf.Infinity ) )
            {
                foreach( var clickableObj in UseItemObj )
                {
                    if( Input.GetTouch( 0 ).phase == TouchPhase.Began )
                    {
                        if( HitRay.transform == clickableObj.transform && Input.touchCount > 0 )
                        {
                            foreach( Touch touch in Input.touches )
                            {
                                // Takes the character after the seven letters of "UseItem", so
                                // "UseItem2" gives slot 2. Slot names must end in a single digit.
                                int UseItemNum  = System.Int32.Parse( HitRay.transform.name.Substring( 7, 1 ) );
                                UseItem( UseItemNum );
                                // The break leaves the touches loop after its first pass, so each
                                // hit slot calls UseItem once per frame.
                                break;
                            }
                        }
                    }
                }
            }
        }
	}
	
	public void UseItem( int UseItemNum )
	{
	    // Slots with their renderer off are skipped. Slot numbers are 1-based, so slot 1 uses
	    // index 0.
	    if( UseItemSprite[ UseItemNum - 1 ].renderer.enabled == true )
	    {
	        SpriteName[ UseItemNum - 1 ]    = UseItemSprite[ UseItemNum - 1 ].GetCurrentSpriteDef().name;

	        Manager.SendMessage( "UseItem", SpriteName[ UseItemNum - 1 ] );
	        BtnManager.SendMessage( "UseItemFrame", UseItemNum );
	    }
	}
	
	public void UseItemViewDisable( string UseItemName )
	{
	    bool SpriteChk = false;
	    
	    for( int i = 0; i < UseItemSprite.Length; i++ )
	    {
	        if( UseItemName == SpriteName[ i ] )
	        {
	            SpriteName[ i ] = string.Empty;
	            UseItemSprite[ i ].gameObject.renderer.enabled  = false;
	            UseItemSprite[ i ].scale                        = Vector3.one;
                BtnManager.SendMessage( "FrameChange", i + 1 );
                // Deletes the slot-index key ("0", "1" or "2") that ItemGet wrote for this slot.
                PlayerPrefs.DeleteKey( string.Empty + i );
	        }
	        
	        // This check runs after the clearing above, so a slot emptied in the same pass can
	        // become ItemEmpty, the lowest hidden index.
	        if( UseItemSprite[ i ].renderer.enabled == false )
	        {
	            if( SpriteChk == false )
	            {
	                SpriteChk   = true;
	                ItemEmpty   = i;
                }
	        }
	    }
	}
	
	public void UseItemFrameDisable( string UseItemName )
	{
	    for( int i = 0; i < UseItemSprite.Length; i++ )
	    {
	        if( SpriteName[ i ] == UseItemName )
	        {
	            BtnManager.SendMessage( "UseItemFrame", i + 1 );
	        }
	    }
	}
	
	public void ItemGet( int ItemNum )
	{
	    // With all three item boxes full, the item stays where it is.
	    if( UseItemSprite.All( s => s.renderer.enabled ) )
	    {
	        return;
	    }
        Singleton<SoundManager>.Instance.PlaySE("アイテムゲット");
		// Find needs the scene item named "Item" plus the number to be active; that item is
		// deactivated right after.
		tk2dSprite ItemSprite   = GameObject.Find( "Item" + ItemNum).GetComponent< tk2dSprite >();
		ItemSprite.gameObject.SetActive(false);
		string ItemSpriteName = ItemSprite.GetCurrentSpriteDef().name;
		
		PlayerPrefs.SetString( "Item" + ItemNum, ItemSpriteName );

		for( int i = 0; i < UseItemSprite.Length; i++ )
		{
		    // Fills only the first slot whose renderer is off; the break stops the loop after it.
		    if( UseItemSprite[ i ].renderer.enabled == false )
		    {
		        if( i < UseItemSprite.Length )
		        {
		            UseItemSprite[ i ].spriteId = ItemSprite.spriteId;
		            
		            PlayerPrefs.SetString( string.Empty + i, UseItemSprite[ i ].GetCurrentSpriteDef().name );
		            
		            SpriteName[ i ]                                                   = ItemSpriteName;
		            UseItemSprite[ i ].renderer.enabled                               = true;
		            UseItemSprite[ i ].collider.enabled                               = true;
		            // Scale is reset to one before measuring, then set so the longest untrimmed
		            // side is 86 units. For example, bounds of 172 by 43 give 86 / 172 = 0.5,
		            // which yields 86 by 21.5.
		            UseItemSprite[ i ].scale                                          = Vector3.one;
		            Vector3 size       = UseItemSprite[ i ].GetUntrimmedBounds().size;
                	float LongestSide  = System.Math.Max(size.x, size.y);
                	float UseItemScale = 86 / LongestSide;
                	UseItemSprite[ i ].scale = new Vector3(UseItemScale, UseItemScale, 1);
		            break;
				}
		    }
		}
        ItemEmpty++;
    }
}
