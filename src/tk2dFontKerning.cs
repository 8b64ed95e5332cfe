/*
 * Serializable record holding one kerning pair as two integers and a float adjustment.
 */
using UnityEngine;

[System.Serializable]
public class tk2dFontKerning
{
	public int c0; // first character
	public int c1; // 2nd character
	public float amount; // amount to adjust by
}
