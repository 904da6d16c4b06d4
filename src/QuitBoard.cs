using UnityEngine;

public class QuitBoard : MonoBehaviour {
    public static QuitBoard obj;

    // Use this for initialization
    void Start () {

        // The static reference is set before hiding, since a deactivated object runs no Update but
        // stays reachable through obj.
        obj = this;
        HideQuitBoard ();
	}

    public void ShowQuitBoard()
    {
        this.gameObject.SetActive (true);
    }

    public void HideQuitBoard()
    {
        this.gameObject.SetActive (false);
    }
    
    // Update is called once per frame
    void Update () {
	
	}
}
