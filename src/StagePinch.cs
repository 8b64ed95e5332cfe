/*
 * Zooms the tk2d stage camera with a two-finger pinch. In each frame with two or more touches, the
 * world-space distance between the touch points is compared with a baseline; a change of more than
 * 15 units starts a coroutine that moves ZoomFactor by 0.05 and clamps it to 0.55..1. The
 * coroutine then clears the baseline flag, so the next frame measures from the new spread. The
 * coroutines are started by name so that StopCoroutine with the same string can end them.
 */
using UnityEngine;
using System.Collections;

public class StagePinch : MonoBehaviour
{
    public Vector3 TouchPos1;
    public Vector3 TouchPos2;
    public Vector3 PinchiPos1;
    public Vector3 PinchiPos2;

    public float TouchDis;
    public float PinchiDis;
    
    public tk2dCamera Tk2dCamera;
    public bool TouchDisFlg;

    public int PinchCnt;
    public bool PinchInFlg;
    public bool PinchOutFlg;

    void Start ()
    {
    }

    void Update ()
    {
        if(Input.touchCount != 0){
            // TouchPos1 follows the first finger in every frame, during a pinch too.
            TouchPos1 = Input.GetTouch(0).position;
            TouchPos1 = Camera.main.ScreenToWorldPoint(TouchPos1);
            if(Input.touchCount >= 2){
                TouchPos2 = Input.GetTouch(1).position;
                TouchPos2 = Camera.main.ScreenToWorldPoint(TouchPos2);
                
                // The baseline distance is captured once and kept until a zoom step clears
                // TouchDisFlg.
                if(TouchDisFlg==false){
                TouchDis = Vector3.Distance(TouchPos1, TouchPos2);
                TouchDisFlg = true;
                }
                PinchiDis = Vector3.Distance(TouchPos1, TouchPos2);
                // Spreading past baseline+15 zooms with PinchIn and squeezing below baseline-15
                // uses PinchOut: with a baseline of 100, a distance of 120 raises ZoomFactor 0.8
                // to 0.85, and 80 lowers it to 0.75.
                if(TouchDis+15 <PinchiDis){
                    PinchInFlg = false;
                    StartCoroutine("PinchIn");
                }
                if(TouchDis-15 >PinchiDis){
                    PinchOutFlg = false;
                    StartCoroutine("PinchOut");
                }
            }
        }
    }

    IEnumerator PinchOut(){
        if(PinchOutFlg==false){
            PinchInFlg = true;
            // Stopping PinchIn by name keeps both directions from applying in the same step.
            StopCoroutine("PinchIn");
            yield return new WaitForSeconds(0);
                PinchCnt = 5;
                // Steps 5 × 0.01 = 0.05 down, floored at 0.55: 0.58 becomes 0.53, then 0.55.
                Tk2dCamera.ZoomFactor = Tk2dCamera.ZoomFactor-PinchCnt*0.01f;
            if(Tk2dCamera.ZoomFactor <= 0.55){
                Tk2dCamera.ZoomFactor =0.55f;
            }
                PinchCnt = 0;
               TouchDisFlg = false;
             StopCoroutine("PinchOut");
        }
    }

    IEnumerator PinchIn(){
        if(PinchInFlg==false){
            PinchOutFlg = true;
            yield return new WaitForSeconds(0.001f);
                PinchCnt = 5;
                Tk2dCamera.ZoomFactor = Tk2dCamera.ZoomFactor+PinchCnt*0.01f;
            // Capped at 1: 0.98 + 0.05 = 1.03 becomes 1.
            if(Tk2dCamera.ZoomFactor >= 1){
                Tk2dCamera.ZoomFactor =1;
            }
                PinchCnt = 0;
               TouchDisFlg = false;
               StopCoroutine("PinchIn");
        }
    }
}
