/*
 * At start, sets bits on the Test flags and logs them. The explicit static HasFlag call tests for
 * any shared bit.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public TestFlg Test;
	void Start()
	{
        Test |= TestFlg.UnnkoFlg;
        if (!MyException.HasFlag(Test, TestFlg.DoorTapFlg | TestFlg.UnnkoFlg))
        {
            Debug.Log("aaaaaaaaaa");
        }

        Test |= TestFlg.DoorTapFlg;

        Debug.Log("aaaaaaaaaa" + Test.ToString());
	}

	void Update ()
	{
	}
}
