using UnityEngine;

// Added to each dot by DotsPlacementScript.
public class ColliderDetection : MonoBehaviour {
}
