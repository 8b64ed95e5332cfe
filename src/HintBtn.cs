/*
 * Holds a per-button StageNo that Unity serializes and shows in the Inspector.
 */
using UnityEngine;

public class HintBtn : MonoBehaviour
{
    public int StageNo;

	void Start ()
	{
	}

    void HintView ()
    {
    }
}
