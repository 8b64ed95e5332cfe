/*
 * Loops three title animations from Start for as long as the object exists. ManSprite[0] rocks
 * between z angles 1 and -1, ManSprite[1] bobs 10 units up and down, and ManSprite[2] pulses its
 * scale between 0.8 and 1. Each ManEffect method starts one tween chosen by its EffectFlg entry;
 * the tween's onComplete flips the flag and calls the method again, so each sprite swings between
 * its two targets. ManSprite and EffectFlg need at least three entries.
 */
using UnityEngine;

public class TitleEfect : MonoBehaviour
{
	public tk2dSprite[] ManSprite;
	
	public bool[] EffectFlg;
	
	// Use this for initialization
	void Start ()
	{
		ManEffect1();
		ManEffect2();
		ManEffect3();
	}
	
	void ManEffect1(){
		// Both ifs are checked, but only one starts a tween, because the flag changes only later,
		// when the tween completes.
		if(EffectFlg[0]==false){
			Go.to( ManSprite[0].transform, 0.500f, new GoTweenConfig().rotation( new Vector3(0,0,1), false)
			    .onComplete( c => { EffectFlg[0]=true; ManEffect1();
				} )
			);
		}
		if(EffectFlg[0]==true){
			Go.to( ManSprite[0].transform, 0.500f, new GoTweenConfig().rotation( new Vector3(0,0,-1), false)
			    .onComplete( c => { EffectFlg[0]=false; ManEffect1();
				} )
			);
		}
	}
	void ManEffect2(){
		if(EffectFlg[1]==false){
			// The target comes from the current position, so the motion is relative to where the
			// last tween ended: y=100 goes to 110 and then back to 100.
			Go.to( ManSprite[1].transform, 0.800f, new GoTweenConfig().position( new Vector3(ManSprite[1].transform.position.x,ManSprite[1].transform.position.y+10
			    ,ManSprite[1].transform.position.z), false)
			    .onComplete( c => { EffectFlg[1]=true;ManEffect2();
				} )
			);
		}
		if(EffectFlg[1]==true){
			Go.to( ManSprite[1].transform, 0.800f, new GoTweenConfig().position( new Vector3(ManSprite[1].transform.position.x,ManSprite[1].transform.position.y-10
			    ,ManSprite[1].transform.position.z), false)
			    .onComplete( c => { EffectFlg[1]=false;ManEffect2();
				} )
			);
		}
	}
	void ManEffect3(){
		if(EffectFlg[2]==false){
			Go.to( ManSprite[2].transform, 0.500f, new GoTweenConfig().scale( new Vector3(0.8f,0.8f,1), false)
			    .onComplete( c => { EffectFlg[2]=true;ManEffect3();
				} )
			);
		}
		if(EffectFlg[2]==true){
			Go.to( ManSprite[2].transform, 0.500f, new GoTweenConfig().scale( new Vector3(1,1,1), false)
			    .onComplete( c => { EffectFlg[2]=false;ManEffect3();
				} )
			);
		}
	}
}
