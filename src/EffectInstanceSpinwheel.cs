/*
 * Each time the object is enabled, records the positions of the Effects templates. It then spawns
 * four copies half a second apart, each from a randomly chosen template at its recorded spot.
 */
using UnityEngine;
using System.Collections;

public class EffectInstanceSpinwheel : MonoBehaviour {
	
	
	public GameObject[] Effects = new GameObject[4];
	Vector3[] posi = new Vector3[4];
	Quaternion[] rot = new Quaternion[4];
	
	int Num = 4;
	
	// Use this for initialization
	void Start () {}

	
	void OnEnable () {

		print ("haiiiiiiiiiiiiii");
		// Resetting the count here lets every enable spawn a fresh burst of four.
		Num = 4;
		for(int i=0;i<Effects.Length;i++)
		
		{posi[i]= Effects[i].transform.position;
			rot[i]=Effects[i].transform.rotation;}
		StartCoroutine(CreateAndBlastEff());
	}
	
	IEnumerator CreateAndBlastEff(){
		while (Num > 0) {
			// Int bounds exclude 3, so only the first three templates (indices 0 to 2) are ever
			// spawned.
			int posRand = Random.Range (0, 3);
			GameObject Go = Instantiate (Effects [posRand], posi [posRand], Quaternion.identity) as GameObject;
			Go.SetActive(true);
			Num--;
			yield return new WaitForSeconds(0.5f); 
		} 
	}
	
	
	void Update () {
		
	}
	
}
