/*
 * Creates an Android ad view at start from serialized media and spot IDs and the stored left and
 * top position.
 */
using UnityEngine;

public class AdimobileBanner: MonoBehaviour {
	public int publisherId;
	public int mediaId;
	public int spotId;
	public int mediaIdTab;
	public int spotIdTab;
	private int left;
	private int top;
	private int right;
	private int bottom;
	private int width;
	private int height;

// Use this for initialization
	void Start () {
		iMobile.createIMobileAdView_Android(mediaId, spotId, left, top);
	}
	void Update () {
	}
}
