/*
 * Serializable glyph record for a bitmap font, kept as plain public fields.
 */
using UnityEngine;

[System.Serializable]
public class tk2dFontChar
{
    public Vector3 p0;
    public Vector3 p1;
    public Vector3 uv0;
    public Vector3 uv1;
    public bool flipped;
    public Vector2[] gradientUv;
    public float advance;
    public int channel;
}
