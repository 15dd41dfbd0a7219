using UnityEngine;

public abstract class AbstractObstacle : MonoBehaviour{

	// Use this for initialization
	void Start () { 
	}
	
	// Update is called once per frame
	void Update () {  
	}
	/// <summary>
	/// A gate contract: canPass checks the current value, modifyValue gives the new one,
	/// getDestination is where the player is carried.
	/// </summary>
	public abstract bool canPass(int value);
	public abstract int modifyValue(int value);
	public abstract Vector3 getDestination();
	public abstract string getLabel();
	public abstract string getMessage();
}
