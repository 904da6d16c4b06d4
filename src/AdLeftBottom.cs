using UnityEngine;

// Marks the ad-free button of a page; GameConfigs2015 finds it to show or hide it.
public class AdLeftBottom : MonoBehaviour {
}
