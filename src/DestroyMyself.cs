/*
 * Destroys this component, not its GameObject, 0.2 seconds after Start.
 */
using UnityEngine;

public class DestroyMyself : MonoBehaviour
{
	public TitleEfect TE;
	
	// Use this for initialization
	void Start ()
	{
		Destroy(this,0.2f);
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}
