/*
 * Raises and lowers a two-stage lift. This object first rises 0.55 from its start height, and only
 * at the top does ext rise up to 0.65 more; lowering brings ext fully down before this object
 * descends. Input comes from the U and J keys or from flags set by DBdown, DBup, UBdown and UBup.
 */
using UnityEngine;

[System.Serializable]
public class fork : MonoBehaviour {
public GameObject ext;
public float sp;
public float ep;

public float sp1;
public float ep1;

public float spd;

public float p;
public float p1;

public bool UpButton;
public bool DownButton;


public void Start () {

sp = transform.localPosition.y;
sp1 = ext.transform.localPosition.y;

ep = sp+0.55f;
ep1 = sp1+0.65f;

p=sp;
p1=sp1;

spd = 7;
}

public void FixedUpdate () {

if(!game.levelClear)
	{
	if(Input.GetKey(KeyCode.U) || UpButton == true)
		{
		// Each step moves 0.0007 units; at the default 50 Hz fixed step, a full 0.55 stroke takes
		// roughly 16 s.
		if(p < ep && p1 <= sp1) p+= spd/10000 ;
		if(p1 < ep1 && p>= ep) p1+= spd/10000 ;
			Vector3 forkPos = transform.localPosition;
			forkPos.y = p;
			transform.localPosition = forkPos;
			Vector3 extPos = ext.transform.localPosition;
			extPos.y = p1;
			ext.transform.localPosition = extPos;
		}

	if(Input.GetKey(KeyCode.J) || DownButton == true)
		{
		if(p > sp && p1 <= sp1) p-= spd/10000 ;
		if(p1 > sp1 && p>= ep) p1-= spd/10000 ;
			Vector3 forkPos = transform.localPosition;
			forkPos.y = p;
			transform.localPosition = forkPos;
			Vector3 extPos = ext.transform.localPosition;
			extPos.y = p1;
			ext.transform.localPosition = extPos;
		}
	}
}
public void OnGUI () {

}


public void DBdown () {
DownButton=true;

}

public void DBup () {
DownButton=false;
}

public void UBdown () {
UpButton=true;
}

public void UBup () {
UpButton=false;
}
}
