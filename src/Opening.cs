/*
 * Runs the opening dialogue. Each tap that begins on the object named CalvadexSerifuNext advances
 * TextCnt and shows the text sprite serifu_op_N. At the sixth line the next arrow stops and loses
 * its collider, and Bg2Sprite then BlkSprite fade in. When both fades finish, the st1 scene loads
 * and the BGM stops.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Opening : MonoBehaviour
{
    public tk2dSprite TextSprite;
    public tk2dSprite BlkSprite;
    public tk2dSprite SerifuNextSprite;
    public tk2dSprite Bg2Sprite;
    public Animation SerifuNextAnime;
    /// <summary>
    /// Starts at 1, so the first tap shows serifu_op_2 and the fifth tap reaches 6.
    /// </summary>
    int TextCnt=1;

	void Start ()
	{
        Singleton<SoundManager>.Instance.PlayBGM("オープニングBGM",true);
	}

	void Update ()
	{
        if( Input.touchCount != 0 )
        {
            if( Input.GetTouch( 0 ).phase == TouchPhase.Began )
            {
                Ray TapRay = Camera.main.ScreenPointToRay( Input.GetTouch( 0 ).position );
                RaycastHit HitRay;
                
                if( Physics.Raycast( TapRay, out HitRay, Mathf.Infinity ) )
                {
                    if( HitRay.transform.name == "CalvadexSerifuNext" )
                    {
                        SerifuChange();
                    }
                }
            }
        }
	}
	
	void SerifuChange()
	{
	    TextCnt++;
        Singleton<SoundManager>.Instance.PlaySE("タイトル・リザルトでのボタン");

	    TextSprite.SetSprite( "serifu_op_" + TextCnt );
	    if( TextCnt == 6 )
	    {
	        SerifuNextAnime.Stop();
	        
	        // With the arrow's collider off, raycasts can no longer hit it, so TextCnt stays at 6.
	        SerifuNextSprite.collider.enabled = false;
            // Each fade adds half of deltaTime, so sec 2.0 lasts about 4 seconds. The second fade
            // starts only in the first one's callback, about 8 seconds in total.
            StartCoroutine( GoAlpha255( Bg2Sprite, 2.0f, () =>
            {
                StartCoroutine( GoAlpha255( BlkSprite, 2.0f, () =>
                {
                    Application.LoadLevel( "st1" );
                    Singleton<SoundManager>.Instance.StopBGM();
                } ) );
            } ) );
	    }
	}

	public IEnumerator GoAlpha0( tk2dSprite sprite ,float sec, System.Action cb)
	{
        float aTime = 0f;
        while (aTime < sec)
        {
            aTime += Time.deltaTime / 2;
	        sprite.color =new Color( sprite.color.r, sprite.color.g, sprite.color.b,1 - aTime/sec );
            yield return 0;
	    }
	    if( cb != null )
	    {
	        cb();
	    }
	    yield return 0;
	}
	    
	public IEnumerator GoAlpha255( tk2dSprite sprite, float sec, System.Action cb )
	{
        float aTime = 0f;
        while (aTime < sec)
        {
            aTime += Time.deltaTime / 2;
	        sprite.color =new Color( sprite.color.r, sprite.color.g, sprite.color.b, aTime / sec );
            yield return 0;
	    }
	    if( cb != null )
	    {
	        cb();
	    }
	    yield return 0;
	}
}
