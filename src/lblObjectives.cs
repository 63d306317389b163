/*
 * Each frame copies the game counter matching objType (Red, Green or Yellow) into Amount and shows
 * it on this object's label as "= n".
 */
using UnityEngine;

[System.Serializable]
public class lblObjectives : MonoBehaviour {
public string objType;
public int Amount;

public void Update () {
UILabel label = gameObject.GetComponent<UILabel>();

if(objType=="Red")
	{
	Amount = game.redObj;
	label.text = "= "+ Amount;
	}
 if(objType=="Green")
 	{
	Amount = game.greenObj;
	label.text = "= "+ Amount;
	}
 if(objType=="Yellow")
 	{
	Amount = game.yellowObj;
	label.text = "= "+ Amount;
	}
}
}
