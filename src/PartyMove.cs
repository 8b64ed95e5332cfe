/*
 * Moves the three party sprites into a follow-the-leader line. Each sprite tweens over 0.1 seconds
 * to the local x and y that the sprite ahead of it holds at that moment, and keeps its own z. The
 * dog follows Momotarou, the pheasant the dog, and the monkey the pheasant.
 */
using UnityEngine;
using System.Collections;

public class PartyMove : MonoBehaviour
{
    public tk2dSprite MomotarouSprite;
    public tk2dSprite[] PartySprite;

    // Use this for initialization
    void Start () {
    }

    /// <summary>
    /// Targets are read when each tween is created, so a sprite does not follow its leader's later
    /// movement.
    /// </summary>
    IEnumerator CharacterMove(){
        //イヌ
        Go.to( PartySprite[0].transform, 0.1f, new GoTweenConfig()
            .localPosition( new Vector3(MomotarouSprite.transform.localPosition.x,MomotarouSprite.transform.localPosition.y,PartySprite[0].transform.localPosition.z), false )
            .onComplete( c => {return;} )
        );

        // The 0.2 second wait is longer than the 0.1 second tween, so the next sprite reads the
        // position where its leader finished.
        yield return new WaitForSeconds(.2f);
        //キジ
        Go.to( PartySprite[1].transform, 0.1f, new GoTweenConfig()
            .localPosition( new Vector3(PartySprite[0].transform.localPosition.x,PartySprite[0].transform.localPosition.y,PartySprite[1].transform.localPosition.z), false )
            .onComplete( c => {return;} )
        );

        yield return new WaitForSeconds(.2f);
        //サル
        Go.to( PartySprite[2].transform, 0.1f, new GoTweenConfig()
            .localPosition( new Vector3(PartySprite[1].transform.localPosition.x,PartySprite[1].transform.localPosition.y,PartySprite[2].transform.localPosition.z), false )
            .onComplete( c => {return;} )
        );
    }
}
