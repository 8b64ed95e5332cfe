/*
 * Runs a full-screen fade panel. Start places it at local (320, 480), waits 1.5 seconds and fades
 * FadeAnime out. It then hides the panel and returns the object to the position Awake saved.
 * Fadeout shows the panel again and fades this object's own tk2dSprite in. Once that fade ends, it
 * stops the BGM and sends SceneMove with the clear number to StageManager.
 */
using System.Collections;
using UnityEngine;
using System;
using System.Runtime;
using System.Collections.Generic;
public class NewFadeIn : MonoBehaviour
{
	public tk2dSprite FadeAnime;
    Vector3           BasePos;
    public GameObject StageManager;

    void Awake()
    {
        StageManager    = GameObject.Find( "StageManager" );
    	// Saved in Awake, before Start moves the object, so it holds the scene position.
    	BasePos         = transform.position;
    }

	IEnumerator Start ()
	{
	    transform.localPosition = new Vector3( 320f, 480f, transform.position.z );
		yield return new WaitForSeconds( 1.5f );
        StartCoroutine( GoAlpha0( 1.0f ) );
    }

	void Fadeout(int ClearNum)
	{
	    FadeAnime.renderer.enabled  = true;
        FadeAnime.collider.enabled  = true;
        transform.localPosition     = new Vector3( 320f, 480f, transform.position.z );
        StartCoroutine( GoAlpha255( 1.0f, () =>
	    {
	        Singleton<SoundManager>.Instance.StopBGM();
			StageManager.SendMessage("SceneMove", ClearNum);
	    } ) );
	}

	public IEnumerator GoAlpha0( float sec )
	{
        float aTime = 0f;
        while (aTime < sec)
        {

            // Adding half of deltaTime doubles the fade, so sec 1.0 takes about 2 seconds.
            aTime += Time.deltaTime / 2;
            
            //アルファ値を0.0に近づける
            FadeAnime.color = new Color( FadeAnime.color.r, FadeAnime.color.g, FadeAnime.color.b, 1 - aTime/sec );
            
            //1フレーム後再開
	        yield return 0;
	    }
	    yield return 0;
	    FadeAnime.renderer.enabled  = false;
        FadeAnime.collider.enabled  = false;
        transform.position          = BasePos;
	    yield return 0;
	}
	    
	public IEnumerator GoAlpha255( float sec, System.Action cb )
	{
        float aTime = 0f;
        // Fades the sprite on this object, which need not be FadeAnime, the sprite GoAlpha0 fades.
        tk2dSprite Bg_sprite        = GetComponent< tk2dSprite >();
        while (aTime < sec)
        {
            //経過時間を計算に使うのでTime.deltaTimeを加算する
            aTime += Time.deltaTime / 2;
            
            //アルファ値を1.0に近づける
            Bg_sprite.color = new Color( Bg_sprite.color.r, Bg_sprite.color.g, Bg_sprite.color.b, aTime / sec );
            
            //1フレーム後再開
	        yield return 0;
	    }
	    //同じく指定したメソッドを呼び出す
	    if( cb != null )
	    {
	        cb();
	    }
	    yield return 0;
	}
}
