/*
 * Delivery zone: an entering object whose tag equals type is deactivated, and "Delivered!" shows
 * for one second on the lblDel label. While objectNo is above zero, block, crate and barrel
 * deliveries also decrement the matching yellow, green or red game counter. The renderer hides
 * once objectNo reaches zero.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class trigger : MonoBehaviour {
public int objectNo;
public string type;

public UILabel lblD;
public GameObject lblGO;

public void Start () {
lblGO = GameObject.Find("lblDel");
lblD = lblGO.GetComponent<UILabel>();
}


public void OnTriggerEnter (Collider col) {

 if(col.gameObject.tag == type)
 	{
 		if(objectNo>0)
 		{
 			if(type=="block")
 				{
 				game.yellowObj-=1;
 				objectNo-=1;
 				}
 			else if(type=="crate")
 				{
 				game.greenObj-=1;
 				objectNo-=1;
 				}
 			else if(type=="barrel")
	 			{
	 			game.redObj-=1;
	 			objectNo-=1;
				}
			}

		col.gameObject.SetActive(false);
		StartCoroutine(Delivered());
	}
}

public IEnumerator Delivered() {
lblD.text = "Delivered!";
yield return new WaitForSeconds(1);
lblD.text = string.Empty;
}

public void Update () {

	if (objectNo<=0)renderer.enabled = false;
	else renderer.enabled = true;
}
}
