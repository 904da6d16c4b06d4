/*
 * At start, records where each Effects template sits. It then spawns a copy of a randomly chosen
 * template at its recorded spot every half second, 50 times in all.
 */
using UnityEngine;
using System.Collections;

public class EffectInstance : MonoBehaviour {

	public GameObject[] Effects = new GameObject[4];
	Vector3[] posi = new Vector3[4];
	Quaternion[] rot = new Quaternion[4];

	int Num = 50;

	// Use this for initialization
	void Start () {
		for(int i=0;i<Effects.Length;i++)

		{posi[i]= Effects[i].transform.position;
			rot[i]=Effects[i].transform.rotation;}
		StartCoroutine(CreateAndBlastEff());
	}

	IEnumerator CreateAndBlastEff(){
		while (Num > 0) {
				// Int bounds exclude 4, giving 0 to 3. Effects needs exactly four entries, to fit
				// posi in Start and cover every index here.
				int posRand = Random.Range (0, 4);
				GameObject Go = Instantiate (Effects [posRand], posi [posRand], Quaternion.identity) as GameObject;
				Go.SetActive(true);
				Num--;
				yield return new WaitForSeconds(0.5f); 
		} 
	}
	
	
	void Update () {
	
	}
	
}
